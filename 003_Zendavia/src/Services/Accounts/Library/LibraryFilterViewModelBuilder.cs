/*
 * Three public entry points each pair one injected strategy with its library type and share one
 * build path. A new panel is created first. The strategy then builds sections wired to that
 * panel's select and change callbacks, seeded from an existing filter when one is given. The panel
 * takes the sections, and only after that are their options loaded.
 */
using Zendavia.Filtering;
using Zendavia.Mvvm;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts.Library.FilterStrategies;
using Zendavia.Shared.Enums;
using Zendavia.ViewModels.Library;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Library;

/// <summary>
/// Builds each library's filter panel from the strategy that decides its sections.
/// </summary>
public class LibraryFilterViewModelBuilder : ILibraryFilterViewModelBuilder
{
	private readonly ViewModelDeps _deps;
	private readonly GeneralLibraryFilterStrategy _generalStrategy;
	private readonly StreamableLibraryFilterStrategy _streamableStrategy;
	private readonly GeForceLibraryFilterStrategy _geForceStrategy;

	public LibraryFilterViewModelBuilder(
		ViewModelDeps deps,
		GeneralLibraryFilterStrategy generalStrategy,
		StreamableLibraryFilterStrategy streamableStrategy,
		GeForceLibraryFilterStrategy geForceStrategy)
	{
		_deps = deps;
		_generalStrategy = generalStrategy;
		_streamableStrategy = streamableStrategy;
		_geForceStrategy = geForceStrategy;
	}

	public Task<LibraryFilterViewModel> BuildStreamableLibraryFilterAsync(LibraryFilter existingFilter = null)
		=> BuildAsync(_streamableStrategy, LibraryType.Streamable, existingFilter);

	public Task<LibraryFilterViewModel> BuildGeneralLibraryFilterAsync(LibraryFilter existingFilter = null)
		=> BuildAsync(_generalStrategy, LibraryType.General, existingFilter);

	public Task<LibraryFilterViewModel> BuildGeForceLibraryFilterAsync(LibraryFilter existingFilter = null)
		=> BuildAsync(_geForceStrategy, LibraryType.GeForceNOW, existingFilter);

	/// <summary>
	/// The sections report picks and changes to the new panel; sections that load options
	/// asynchronously are filled before the panel is returned.
	/// </summary>
	private async Task<LibraryFilterViewModel> BuildAsync(ILibraryFilterStrategy strategy, LibraryType libraryType, LibraryFilter existingFilter)
	{
		var viewModel = new LibraryFilterViewModel(_deps, libraryType);
		// ToList enumerates BuildSections' result once, so the panel and the initialisation step
		// receive the same section instances.
		var sections = strategy.BuildSections(viewModel.SelectSection, viewModel.NotifyFilterSelectionChanged, existingFilter).ToList();
		viewModel.AddSections(sections);
		// This runs after AddSections, so the sections are already on the panel while their
		// options load. An exception here propagates and no panel is returned.
		await strategy.InitializeSectionsAsync(sections);
		return viewModel;
	}
}
