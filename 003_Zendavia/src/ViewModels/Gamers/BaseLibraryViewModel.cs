/*
 * Runs a paged game library screen for one library type. The constructor builds a paged card data
 * source and starts its first page. InitializeAsync must run before the filter commands, because
 * it creates the filter view model that they dereference, wires its change and save events, and
 * loads the saved and suggested filters. Each filter change passes through
 * OnFilterViewModelChanged, which adds the subclass's required constraints, hands the result to
 * the data source and keeps the selected filter chips in sync. Messenger messages for the same
 * library type refresh and reset the data source.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using AsyncAwaitBestPractices;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls.Popups;
using Zendavia.DataSources;
using Zendavia.Filtering;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.Utilities;
using Zendavia.Utilities.Observables;
using Zendavia.Utilities.Virtualization;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Library;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Dispatching;

namespace Zendavia.ViewModels.Gamers;

public partial class BaseLibraryViewModel : ViewModelBase
{
    /// <summary>
    /// Passed to the data source, and compared against incoming messages so that messages for other
    /// library types are ignored.
    /// </summary>
    private readonly LibraryType _libraryType;
    private readonly IGamingGenreService _genreService;
    private readonly ILibraryService _libraryService;
    private readonly ILibraryStore _libraryStore;
    private readonly IZendaviaPopupPresenter _popupPresenter;
    [ObservableProperty] protected LibraryIncrementalDataSource? _incrementalDataSource;
    /// <summary>
    /// Cards are keyed by their Id rendered as a string.
    /// </summary>
    [ObservableProperty] private ObservableKeyedList<LibraryCardViewModel> _libraryGamesSource = new(vm => vm.Id.ToString());
    [ObservableProperty] private LibraryFilterViewModel? _libraryFilterViewModel;
    /// <summary>
    /// The last filter handed to the data source, after required constraints. FilterClicked reuses
    /// its SearchQuery.
    /// </summary>
    private LibraryFilter _filter = new();
    /// <summary>
    /// Sent as FilterType when a filter is saved, and used to request both the saved and the
    /// suggested filter lists.
    /// </summary>
    private string _libraryFilterType;
    /// <summary>
    /// Kept in a field so that Dispose can unsubscribe the same delegate instance.
    /// </summary>
    private readonly NotifyCollectionChangedEventHandler _onSavedFiltersChanged;
    /// <summary>
    /// NotifyPropertyChangedFor only fires when the whole collection is replaced. Adds and removes
    /// raise HasSavedFilters through the CollectionChanged handlers attached in the constructor.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasSavedFilters))] private ObservableCollection<SavedFilterBinding> _savedLibraryFilters = [];
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasSuggestedFilters))] private ObservableCollection<SavedFilterBinding> _suggestedLibraryFilters = [];
    /// <summary>
    /// Reflects the user's own filter, computed before required constraints are added.
    /// </summary>
    [ObservableProperty] private bool _filterActive;

    /// <summary>
    ///     The builder that creates the libraries filter instance to be used for this viewmodel.
    /// </summary>
    protected ILibraryFilterViewModelBuilder LibraryFilterViewModelBuilder;

    protected BaseLibraryViewModel(
        ViewModelDeps deps,
        string libraryFilterType,
        LibraryType libraryType,
        ILibraryStore libraryStore,
        ILibraryFilterViewModelBuilder libraryFilterViewModelBuilder,
        ILibraryCardViewModelFactory libraryCardViewModelFactory,
        IGamingGenreService genreService,
        ILibraryService libraryService,
        IDispatcher dispatcher,
        IZendaviaPopupPresenter popupPresenter
    ) : base(deps)
    {
        _libraryFilterType = libraryFilterType;
        _libraryType = libraryType;
        _genreService = genreService;
        _libraryService = libraryService;
        _libraryStore = libraryStore;
        _popupPresenter = popupPresenter;

        // Identifier is passed as a lambda so it is read when requests run. Pages hold 200 cards,
        // and ActiveRequestLimit 1 allows only one page request in flight.
        IncrementalDataSource = new LibraryIncrementalDataSource(
            libraryType,
            libraryStore,
            libraryCardViewModelFactory,
            () => Identifier,
            new IncrementalDataSourceOptions<LibraryCardViewModel>
            {
                Dispatcher = dispatcher,
                Logger = Deps.LoggerFactory.CreateLogger<LibraryIncrementalDataSource>(),
                PageSize = 200,
                ActiveRequestLimit = 1,
            }
        );

        LibraryFilterViewModelBuilder = libraryFilterViewModelBuilder;

        LibraryGamesSource.AttachDataSource(IncrementalDataSource);

        // The first page is requested here, before InitializeAsync has given the data source any
        // filter.
        LibraryGamesSource.DataSource?.LoadNextPage();

        _onSavedFiltersChanged = (_, _) => OnPropertyChanged(nameof(HasSavedFilters));
        SavedLibraryFilters.CollectionChanged += _onSavedFiltersChanged;
        SuggestedLibraryFilters.CollectionChanged += (_, _) => OnPropertyChanged(nameof(HasSuggestedFilters));

        RegisterMessages();
    }

    public bool HasSavedFilters => SavedLibraryFilters.Count > 0;

    public bool HasSuggestedFilters => SuggestedLibraryFilters.Count > 0;

    #region Filter helpers

    /// <summary>
    /// Creates the filter view model used by the library.
    /// Override in subclasses to supply a custom filter view model
    /// (e.g. one that pre-constrains the account store).
    /// </summary>
    protected virtual Task<LibraryFilterViewModel> CreateFilterViewModelAsync() => LibraryFilterViewModelBuilder.BuildGeneralLibraryFilterAsync();

    /// <summary>
    /// Configures the filter view model before initial filter generation.
    /// Override in subclasses to apply library-specific constraints
    /// (e.g. fixed platform selection) before the incremental data source is first populated.
    /// </summary>
    protected virtual void ConfigureInitialFilter(LibraryFilterViewModel filterViewModel)
    {
    }

    /// <summary>
    /// Applies library-specific constraints to any filter before it is forwarded
    /// to the incremental data source. Override in subclasses to enforce fixed
    /// constraints that cannot be removed by the user (e.g. a persisted console platform).
    /// </summary>
    protected virtual LibraryFilter ApplyRequiredFilterConstraints(LibraryFilter filter) => filter;

    /// <summary>
    /// Order matters: build the filter view model, let the subclass configure it, subscribe, then
    /// generate and apply the first filter before loading the saved filter lists.
    /// </summary>
    public override async Task InitializeAsync()
    {
        // Always ensure the genre service has been fetched before any filter view model is built.
        await _genreService.EnsureLoadedAsync();

        LibraryFilterViewModel = await CreateFilterViewModelAsync();

        ConfigureInitialFilter(LibraryFilterViewModel);

        LibraryFilterViewModel.FilterChanged += OnFilterViewModelChanged;
        LibraryFilterViewModel.FilterSaveRequested += SaveFilterAsync;

        var generatedFilter = LibraryFilterViewModel.GenerateFilter();

        // Computed from the generated filter rather than the constrained one, so a constraint
        // added only by ApplyRequiredFilterConstraints does not mark the filter as active.
        var filterActive = generatedFilter.SearchQuery != string.Empty || generatedFilter.Any();

        _filter = ApplyRequiredFilterConstraints(generatedFilter);

        IncrementalDataSource!.SetFilter(_filter);

        FilterActive = filterActive;

        await LoadFiltersAsync();
    }

    private void OnFilterViewModelChanged(object? sender, LibraryFilter filter)
    {
        // Only chips that are already selected are rechecked, so this loop can deselect a chip but
        // never select one. For example, a chip saved with platforms {A} stays selected until the
        // user adds a genre, at which point the genre sets differ and it is cleared.
        foreach (var savedLibraryFilter in SavedLibraryFilters.Concat(SuggestedLibraryFilters).Where(item => item.IsSelected))
        {
            // Wraps the chip's DTO in a LibraryFilter so that its three section sets can be
            // compared. The name and search query are not part of the comparison.
            var savedFilter = new LibraryFilter(savedLibraryFilter.Filter);
            savedLibraryFilter.IsSelected = savedFilter.PlatformsSection.FilterSet.SetEquals(filter.PlatformsSection.FilterSet) &&
                                            savedFilter.GenresSection.FilterSet.SetEquals(filter.GenresSection.FilterSet) &&
                                            savedFilter.MetadataSection.FilterSet.SetEquals(filter.MetadataSection.FilterSet);
        }

        var filterActive = filter.SearchQuery != string.Empty || filter.Any();

        _filter = ApplyRequiredFilterConstraints(filter);

        IncrementalDataSource!.SetFilter(_filter);

        FilterActive = filterActive;
    }

    protected void SaveFilterAsync(object? sender, LibraryFilter filter)
    {
        // Runs as fire-and-forget so the event handler returns at once. Any failure is logged
        // together with the filter's name.
        SaveFilterInternalAsync(filter)
            .SafeFireAndForget(ex => Logger.LogError(ex, "Failed to save library filter '{FilterName}'", filter.Name));
    }

    private async Task SaveFilterInternalAsync(LibraryFilter filter)
    {
        var filterDto = filter.ToDto();

        filterDto.FilterType = _libraryFilterType;

        var savedFilterDto = await _libraryService.SaveLibraryFilterAsync(filterDto);

        // A null response leaves the lists and the typed filter name unchanged.
        if (savedFilterDto is null)
            return;

        var savedFilterViewModel = new SavedFilterBinding(savedFilterDto, FilterClickedCommand, DeleteFilterCommand);

        // Update the priorly existing filter or append it to the start of the saved filter list
        var existingFilter = SavedLibraryFilters.FirstOrDefault(f => string.Equals(f.Filter.Name, filter.Name, StringComparison.OrdinalIgnoreCase));

        if (existingFilter is not null)
        {
            var index = SavedLibraryFilters.IndexOf(existingFilter);
            SavedLibraryFilters[index] = savedFilterViewModel;
        }
        else
        {
            SavedLibraryFilters.Insert(0, savedFilterViewModel);
        }

        // The name box is cleared only after a successful save.
        if (LibraryFilterViewModel is not null)
            LibraryFilterViewModel.FilterName = string.Empty;
    }

    protected async Task LoadFiltersAsync()
    {
        // Both lists are cleared first, so repeated refreshes do not duplicate entries.
        SavedLibraryFilters.Clear();
        SuggestedLibraryFilters.Clear();

        var savedLibraryFilters = await _libraryService.GetAccountGameFiltersAsync(_libraryFilterType);

        var savedFilterHeaders = savedLibraryFilters
            .Select(filter => new SavedFilterBinding(filter, FilterClickedCommand, DeleteFilterCommand));

        foreach (var filterHeader in savedFilterHeaders) SavedLibraryFilters.Add(filterHeader);

        var suggestedLibraryFilters = await _libraryService.GetSuggestedLibraryFilter(_libraryFilterType);

        // Suggested filters get a null delete command and so cannot be deleted.
        var suggestedFilterHeaders = suggestedLibraryFilters
            .Select(filter => new SavedFilterBinding(filter, FilterClickedCommand, null));

        foreach (var filterHeader in suggestedFilterHeaders) SuggestedLibraryFilters.Add(filterHeader);
    }

    #endregion Filter helpers

    #region Commands

    [RelayCommand]
    private async Task RefreshFilters() => await LoadFiltersAsync();

    [RelayCommand]
    private void FilterClicked(AccountGameFilterDto filter)
    {
        // The current search query is kept while the clicked filter's sections replace the filter
        // view model's state. This raises FilterChanged, which reapplies the filter to the data
        // source.
        LibraryFilterViewModel!.SetFilter(new LibraryFilter(filter, _filter.SearchQuery));
        SetSelectedFilter(filter);
    }

    /// <summary>
    /// Passing null deselects every chip. Otherwise only chips whose DTO equals the argument under
    /// == are selected.
    /// </summary>
    private void SetSelectedFilter(AccountGameFilterDto? filter)
    {
        foreach (var savedLibraryFilter in SavedLibraryFilters.Concat(SuggestedLibraryFilters))
            savedLibraryFilter.IsSelected = savedLibraryFilter.Filter == filter;
    }

    [RelayCommand]
    private async Task DeleteFilter(AccountGameFilterDto filter)
    {
        var popup = new ActionConfirmationPopup(
            Strings.Common_Actions_DeletePlaylist,
            string.Format(Strings.Common_Popup_AreSureDeletePlaylistFmt, filter.Name)
        );

        // The delete goes ahead only when the confirmation popup returns true.
        var popupResult = await _popupPresenter.ShowSingleAsync<bool>(popup, PopupHost.Window(Identifier));

        if (!popupResult.Result)
            return;

        var deleted = await _libraryService.DeleteLibraryFilterAsync(filter);

        // The local list changes only after the service reports that the filter was deleted.
        if (!deleted)
            return;

        // Only the saved list is searched, because suggested chips have no delete command.
        var existingFilter = SavedLibraryFilters.FirstOrDefault(vm => filter == vm.Filter);

        if (existingFilter is not null)
        {
            SavedLibraryFilters.Remove(existingFilter);
        }
    }

    [RelayCommand]
    private void OpenGameFilterPopup()
    {
        // The popup edits the shared filter view model, so its changes reach this class through
        // FilterChanged.
        var filterPopup = new LibraryFilterPopup(LibraryFilterViewModel!);

        _popupPresenter.ShowSingleAsync(filterPopup, PopupHost.Window(Identifier));
    }

    [RelayCommand]
    private void ClearFilter()
    {
        // FilterActive is set directly here, and every chip is deselected as well.
        LibraryFilterViewModel!.ClearAll();

        SetSelectedFilter(null);

        FilterActive = false;
    }

    #endregion Commands

    #region WeakReferenceMessenger

    /// <summary>
    /// A 300 debounce value. It is disposed along with the view model.
    /// </summary>
    private readonly Debouncer _searchDebouncer = new(300);

    private void RegisterMessages()
    {
        RegisterInventoryGameHasChanged();
        RegisterLibraryToBeReloaded();
    }

    private void RegisterInventoryGameHasChanged()
    {
        // The handler is registered against this view model as the recipient. It reads state
        // through the recipient argument instead of capturing this.
        Deps.Messenger.Register<BaseLibraryViewModel, InventoryGameHasChangedMessage>(this,
            (recipient, message) =>
            {
                if (message.LibraryType != recipient._libraryType)
                    return;

                // The changed game is re-evaluated first, and then the data source is reset so
                // that its pages are reloaded.
                recipient.IncrementalDataSource!.ReevaluateInventoryGame(message.GameId);

                recipient.IncrementalDataSource!.Reset();
            }
        );
    }

    private void RegisterLibraryToBeReloaded()
    {
        Deps.Messenger.Register<BaseLibraryViewModel, LibraryToBeReloadedMessage>(this,
            (recipient, message) =>
            {
                if (message.LibraryType != recipient._libraryType)
                    return;

                // The cache is invalidated before Reset so that the whole library reloads, rather
                // than just one game as with the inventory message.
                recipient.IncrementalDataSource!.InvalidateCache();

                recipient.IncrementalDataSource.Reset();
            }
        );
    }

    #endregion WeakReferenceMessenger

    /// <summary>
    /// Unsubscribes the filter view model events and the saved-filter collection handler, then
    /// disposes the data source and the debouncer before calling the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (LibraryFilterViewModel is not null)
            {
                LibraryFilterViewModel.FilterChanged -= OnFilterViewModelChanged;
                LibraryFilterViewModel.FilterSaveRequested -= SaveFilterAsync;
            }

            SavedLibraryFilters.CollectionChanged -= _onSavedFiltersChanged;

            IncrementalDataSource!.Dispose();

            _searchDebouncer.Dispose();
        }

        base.Dispose(disposing);
    }
}
