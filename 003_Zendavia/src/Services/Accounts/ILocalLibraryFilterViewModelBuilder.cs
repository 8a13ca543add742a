/*
 * Builds the local library's filter view model, taking an optional existing filter that defaults
 * to null.
 */
using Zendavia.Filtering;
using Zendavia.ViewModels.Library;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface ILocalLibraryFilterViewModelBuilder
{
    Task<LibraryFilterViewModel> BuildAsync(LibraryFilter existingFilter = null);
}
