/*
 * Configures the general library screen by giving the base library view model the name "Library",
 * the General library type, and the store and service registered under the General key. It adds
 * three avatar text properties that start empty. It also supplies the builder's general-library
 * filter as its filter view model.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.ViewModels.Gamers;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.ViewModels.Library;

public partial class LibraryViewModel : BaseLibraryViewModel
{
    private const LibraryType _libraryType = LibraryType.General;

    [ObservableProperty]
    private string _avatarImage = string.Empty;

    [ObservableProperty]
    private string _avatarBackgroundImage = string.Empty;

    [ObservableProperty]
    private string _avatarName = string.Empty;

    /// <summary>
    /// The keyed attributes make the container inject the General-keyed store and service, matching
    /// the LibraryType.General passed to the base.
    /// </summary>
    public LibraryViewModel(
        ViewModelDeps deps,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
        ILibraryFilterViewModelBuilder libraryFilterViewModelBuilder,
        ILibraryCardViewModelFactory libraryCardViewModelFactory,
        IGamingGenreService genreService,
        [FromKeyedServices(LibraryType.General)] ILibraryService libraryService,
        IDispatcher dispatcher,
        IZendaviaPopupPresenter popupPresenter
    ) : base(
        deps,
        "Library",
        LibraryType.General,
        libraryStore,
        libraryFilterViewModelBuilder,
        libraryCardViewModelFactory,
        genreService,
        libraryService,
        dispatcher,
        popupPresenter)
    {
    }

    /// <summary>
    /// Overrides the base filter creation with the builder's general-library variant, passing null
    /// as its only argument.
    /// </summary>
    protected override Task<LibraryFilterViewModel> CreateFilterViewModelAsync() =>
        LibraryFilterViewModelBuilder.BuildGeneralLibraryFilterAsync(null);
}
