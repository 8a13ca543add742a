/*
 * Library view model for the GeForce NOW section. It reuses the shared library page logic and
 * passes it a fixed label, the library type, and a store and library service registered under the
 * Local key. The two overrides plug in the streamable-games filter builder and add the GeForce NOW
 * platform to a filter handed to it.
 */
using System.Threading.Tasks;
using Zendavia.Filtering;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using Zendavia.ViewModels.Gamers;
using Microsoft.Extensions.DependencyInjection;
using PInvoke;

namespace Zendavia.ViewModels.GeForceNOW;

public partial class GeForceNOWLibraryViewModel : BaseLibraryViewModel
{
    /// <summary>
    /// Declared const so it can be used in the base constructor call, where instance members are
    /// not yet reachable.
    /// </summary>
    private const LibraryType _libraryType = LibraryType.GeForceNOW;

    /// <summary>
    /// The store and library service are resolved with the Local key, not a GeForce NOW key. This
    /// view reads the local library data, and the platform constraint narrows it.
    /// </summary>
    public GeForceNOWLibraryViewModel(
        ViewModelDeps deps,
        [FromKeyedServices(LibraryType.Local)]
        ILibraryStore libraryStore,
        Zendavia.Services.Accounts.ILibraryFilterViewModelBuilder libraryFilterViewModelBuilder,
        Zendavia.Services.Accounts.ILibraryCardViewModelFactory libraryCardViewModelFactory,
        Zendavia.Services.IGamingGenreService genreService,
        [FromKeyedServices(LibraryType.Local)]
        Zendavia.Services.Abstractions.ILibraryService libraryService,
        Microsoft.Maui.Dispatching.IDispatcher dispatcher,
        Zendavia.Services.Popups.IZendaviaPopupPresenter popupPresenter)
        : base(
            deps,
            "GeForceNOW",
            _libraryType,
            libraryStore,
            libraryFilterViewModelBuilder,
            libraryCardViewModelFactory,
            genreService,
            libraryService,
            dispatcher,
            popupPresenter)
    { }

    protected override Task<Zendavia.ViewModels.Library.LibraryFilterViewModel> CreateFilterViewModelAsync()
    {
        return LibraryFilterViewModelBuilder.BuildStreamableLibraryFilterAsync();
    }

    /// <summary>
    /// Changes the given filter in place and returns that same instance, so the caller and the
    /// return value share one object.
    /// </summary>
    protected override LibraryFilter ApplyRequiredFilterConstraints(LibraryFilter filter)
    {
        filter.PlatformsSection.FilterSet.Add(UnflaggedGamePlatformType.GeForceNOW);
        return filter;
    }
}
