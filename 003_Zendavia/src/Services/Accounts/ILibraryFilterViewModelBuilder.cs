/*
 * Builds the library filter view model for three library views: streamable, general and GeForce.
 * Each builder accepts an optional existing LibraryFilter, which defaults to null when the caller
 * passes nothing.
 */
using Zendavia.Enums;
using Zendavia.Filtering;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Shells.Abstractions;
using Zendavia.Shells;
using Zendavia.Stores;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Library;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface ILibraryFilterViewModelBuilder
{
	/// <summary>
	/// Returns a task, so the view model is ready only once it completes.
	/// </summary>
	Task<LibraryFilterViewModel> BuildStreamableLibraryFilterAsync(LibraryFilter existingFilter = null);

	Task<LibraryFilterViewModel> BuildGeneralLibraryFilterAsync(LibraryFilter existingFilter = null);

	Task<LibraryFilterViewModel> BuildGeForceLibraryFilterAsync(LibraryFilter existingFilter = null);
}
