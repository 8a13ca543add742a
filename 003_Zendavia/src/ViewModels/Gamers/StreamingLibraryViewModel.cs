/*
 * Sets up the library screen for streamable games. All behavior comes from BaseLibraryViewModel.
 * This class only supplies the "Streamable" label, the Streamable library type and the store and
 * library service registered under that key. It also picks the streamable variant of the filter
 * builder.
 */
using System.Threading.Tasks;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.Stores;
using Zendavia.ViewModels.Library;
using Zendavia.Mvvm;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Dispatching;
using Zendavia.Shared.Enums;

namespace Zendavia.ViewModels.Gamers;

public partial class StreamingLibraryViewModel : BaseLibraryViewModel
{
    /// <summary>
    /// Passed to the base constructor and matches the keys on the injected store and service, so
    /// all three refer to the same library.
    /// </summary>
    const Zendavia.Shared.Enums.LibraryType _libraryType = Zendavia.Shared.Enums.LibraryType.Streamable;

    public StreamingLibraryViewModel(
        ViewModelDeps deps,
        [FromKeyedServices(Zendavia.Shared.Enums.LibraryType.Streamable)] ILibraryStore libraryStore,
        ILibraryFilterViewModelBuilder libraryFilterViewModelBuilder,
        ILibraryCardViewModelFactory libraryCardViewModelFactory,
        IGamingGenreService genreService,
        [FromKeyedServices(Zendavia.Shared.Enums.LibraryType.Streamable)] ILibraryService libraryService,
        IDispatcher dispatcher,
        IZendaviaPopupPresenter popupPresenter)
        : base(
            deps,
            "Streamable",
            _libraryType,
            libraryStore,
            libraryFilterViewModelBuilder,
            libraryCardViewModelFactory,
            genreService,
            libraryService,
            dispatcher,
            popupPresenter)
    { }

    protected override Task<LibraryFilterViewModel> CreateFilterViewModelAsync()
        => LibraryFilterViewModelBuilder.BuildStreamableLibraryFilterAsync(null);
}
