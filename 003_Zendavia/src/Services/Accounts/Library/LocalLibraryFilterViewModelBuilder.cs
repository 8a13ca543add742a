/*
 * Follows the account library builder's steps with a single injected strategy. The panel is
 * created for the local library with saving turned off. Sections are built against its callbacks
 * and the optional existing filter, added to the panel, then initialised before it is returned.
 */
using Zendavia.Filtering;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts.Library.FilterStrategies;
using Zendavia.Shared.Enums;
using Zendavia.ViewModels.Library;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Library;

/// <summary>
/// Builds the local library's filter panel; local filters are not saved to the account.
/// </summary>
public class LocalLibraryFilterViewModelBuilder : ILocalLibraryFilterViewModelBuilder
{
	private readonly ViewModelDeps _deps;
	private readonly ILocalLibraryFilterStrategy _strategy;

	public LocalLibraryFilterViewModelBuilder(ViewModelDeps deps, ILocalLibraryFilterStrategy strategy)
	{
		_deps = deps;
		_strategy = strategy;
	}

	public async Task<LibraryFilterViewModel> BuildAsync(LibraryFilter existingFilter = null)
	{
		var viewModel = new LibraryFilterViewModel(_deps, LibraryType.Local, canSave: false);
		// ToList makes the added and initialised sections the same instances.
		var sections = _strategy.BuildSections(viewModel.SelectSection, viewModel.NotifyFilterSelectionChanged, existingFilter).ToList();
		viewModel.AddSections(sections);
		await _strategy.InitializeSectionsAsync(sections);
		return viewModel;
	}
}
