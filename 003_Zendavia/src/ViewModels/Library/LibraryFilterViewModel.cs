/*
 * Holds the state of a library filter panel (a search query, a filter name and a list of sections)
 * and turns it into a LibraryFilter raised through FilterChanged. AddSection hooks each section's
 * ActionCompleted event, shows the first section added and recomputes AnySelected. Query edits and
 * selection changes reported through NotifyFilterSelectionChanged pass through one shared
 * debouncer before broadcasting, while ClearAll and SetFilter broadcast at once. GenerateFilter
 * builds a new filter from the name and query and lets each IFilterApplicable section write its
 * part, and SetFilter pushes a stored filter back into those sections. InitializeSectionsAsync
 * only reaches sections already added, so it belongs after they are in place.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Enums;
using Zendavia.Filtering;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models;
using Zendavia.Models.Selectables;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;
using Zendavia.Utilities;

namespace Zendavia.ViewModels.Library;

public partial class LibraryFilterViewModel : ZendaviaViewModel
{
    /// <summary>
    /// Shared by query edits and section toggles, so a burst of either kind collapses into one
    /// BroadcastFilterChange call.
    /// </summary>
    private readonly Debouncer _debouncer = new(500);
    /// <summary>
    /// Carried in LibraryToBeReloadedMessage to say which library the reload request is for.
    /// </summary>
    private readonly LibraryType _libraryType;

    public LibraryFilterViewModel(ViewModelDeps deps, LibraryType libraryType, bool canSave = true) : base(deps)
    {
        _libraryType = libraryType;
        // Fixed at construction, since CanSave has no setter.
        CanSave = canSave;
    }

    /// <summary>
    /// A change to Query also raises change notifications for QueryEmpty and QueryDisplay, which
    /// are computed from it.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(QueryEmpty), nameof(QueryDisplay))]
    private string _query = string.Empty;

    public bool QueryEmpty => string.IsNullOrEmpty(Query);

    /// <summary>
    /// Text for the empty-result state: a generic message when there is no query, otherwise the
    /// format string filled with the query.
    /// </summary>
    public string QueryDisplay => string.IsNullOrEmpty(Query)
        ? Resources.Strings.Strings.Common_Filters_NoSearchResultsCurrentFilters
        : string.Format(Resources.Strings.Strings.Common_Filters_NoSearchResultsForFmt, Query);
    
    [ObservableProperty] private ObservableCollection<LibraryFilterViewModelSection> _sections = new();

    [ObservableProperty] private bool _anySelected;

    [ObservableProperty] private string _filterName = string.Empty;

    [ObservableProperty] private LibraryFilterViewModelSection _selectedSection;

    [ObservableProperty] private bool _isSaving;

    public bool CanSave { get; }

    internal void SelectSection(LibraryFilterViewModelSection section)
    {
        // Re-selecting the shown section does nothing, so its IsSelected is not cleared and set
        // again.
        if (SelectedSection == section) { return; }

        // The old section's flag is cleared first, so at most one section shows as selected.
        if (SelectedSection != null)
            SelectedSection.IsSelected = false;

        SelectedSection = section;
        section.IsSelected = true;
    }

    /// <summary>
    /// AnySelected updates at once, but the broadcast waits on the debouncer.
    /// </summary>
    internal void NotifyFilterSelectionChanged()
    {
        // Only IFilterApplicable sections count, so selected items in an action section leave
        // AnySelected false.
        AnySelected = Sections.Any(section => section is IFilterApplicable && section.AnySelected);

        _debouncer.Debounce(BroadcastFilterChange);
    }

    public event EventHandler<LibraryFilter> FilterChanged;
    public event EventHandler<LibraryFilter> FilterSaveRequested;

    private void OnSectionActionCompleted(object sender, SectionActionCompletedEventArgs e)
    {
        // Only the "LibraryRefresh" key is handled; any other action key is ignored.
        if (e.ActionKey == "LibraryRefresh")
        {
            Deps.Messenger.Send(new LibraryToBeReloadedMessage(_libraryType));
        }
    }

    public void AddSection(LibraryFilterViewModelSection section)
    {
        ArgumentNullException.ThrowIfNull(section);

        section.ActionCompleted += OnSectionActionCompleted;

        Sections.Add(section);

        // The first section added becomes the shown one, and later additions leave that choice
        // alone.
        if (SelectedSection == null)
            SelectSection(section);

        UpdateAnySelected();
    }

    public void AddSections(IEnumerable<LibraryFilterViewModelSection> sections)
    {
        ArgumentNullException.ThrowIfNull(sections);
        foreach (LibraryFilterViewModelSection section in sections)
            AddSection(section);
    }

    /// <summary>
    /// Sections are awaited one at a time in list order, and AnySelected is recomputed afterwards
    /// to match their state after initialisation.
    /// </summary>
    public async Task InitializeSectionsAsync()
    {
        foreach (IAsyncInitializableSection asyncSection in Sections.OfType<IAsyncInitializableSection>())
            await asyncSection.InitializeAsync();

        UpdateAnySelected();
    }

    private void UpdateAnySelected()
    {
        AnySelected = Sections.Any(section => section is IFilterApplicable && section.AnySelected);
    }

    [RelayCommand]
    public void ClearAll()
    {
        // Setting Query schedules a debounced broadcast through OnQueryChanged; the Cancel below
        // drops it, so only the direct broadcast at the end fires.
        Query = string.Empty;

        foreach (LibraryFilterViewModelSection section in Sections)
        {
            // Action sections keep their items' selection.
            if (section is not IFilterApplicable) continue;
            foreach (SelectableItemBase item in section.Items)
                item.IsSelected = false;

            // Items were changed directly rather than through the section's toggle handler, so the
            // section's AnySelected is re-announced here.
            section.NotifySelectionStateChanged();
        }

        AnySelected = false;
        _debouncer.Cancel();

        BroadcastFilterChange();
    }

    private void BroadcastFilterChange() =>
        FilterChanged?.Invoke(this, GenerateFilter());

    public LibraryFilter GenerateFilter()
    {
        // Each call builds a new filter, and filter sections then fill in their parts in section
        // order.
        LibraryFilter filter = new() { Name = FilterName, SearchQuery = Query };

        foreach (IFilterApplicable section in Sections.OfType<IFilterApplicable>())
            section.ApplyTo(filter);

        return filter;
    }

    /// <summary>
    /// Partial hook the toolkit calls after Query takes a new value.
    /// </summary>
    partial void OnQueryChanged(string value) =>
        _debouncer.Debounce(BroadcastFilterChange);

    [RelayCommand]
    private void ToggleSaving() => IsSaving = !IsSaving;

    [RelayCommand]
    private void SaveFilter()
    {
        // The filter is generated before FilterName is reset, so the saved filter keeps the typed
        // name.
        FilterSaveRequested?.Invoke(this, GenerateFilter());
        FilterName = string.Empty;
        IsSaving = false;
    }

    public void SetFilter(LibraryFilter filter)
    {
        ArgumentNullException.ThrowIfNull(filter);

        FilterName = filter.Name;
        // Setting Query here can also schedule a debounced broadcast besides the direct one at the
        // end.
        Query = filter.SearchQuery;

        foreach (LibraryFilterViewModelSection section in Sections)
        {
            // Non-filter sections are left untouched.
            if (section is not IFilterApplicable applicable) continue;
            applicable.SetFrom(filter);
            section.NotifySelectionStateChanged();
        }

        UpdateAnySelected();
        BroadcastFilterChange();
    }

    [RelayCommand]
    private void CancelFiltering()
    {
    }
}
