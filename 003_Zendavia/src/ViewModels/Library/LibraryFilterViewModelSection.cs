/*
 * Defines the base for one filter-panel section holding selectable items, plus sections for genres
 * and for metadata flags. Each section gets two callbacks at construction: one that asks the owner
 * to show it and one that reports a selection change. Items added through AddItem get
 * ToggleItemAsync as their toggle handler. In an action section the toggle goes to
 * HandleItemToggledAsync; otherwise the item flips and the filter-changed callback runs. The genre
 * and metadata sections translate between their items and their part of a LibraryFilter in both
 * directions through ApplyTo and SetFrom.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Filtering;
using Zendavia.Models;
using Zendavia.Models.Selectables;
using Zendavia.Models.Selectables.Filtering;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Enums.Filters;
using System.Collections.ObjectModel;

namespace Zendavia.ViewModels.Library;

public abstract partial class LibraryFilterViewModelSection : ZendaviaViewModel
{
    /// <summary>
    /// Invoked with this section by the Select command.
    /// </summary>
    private readonly Action<LibraryFilterViewModelSection> _selectSection;
    /// <summary>
    /// Called after each ordinary item toggle, but not after a toggle in an action section.
    /// </summary>
    private readonly Action _filterChanged;

    public abstract LibraryFilterSectionType SectionType { get; }

    public abstract string Title { get; }

    public ObservableCollection<SelectableItemBase> Items { get; } = new();

    [ObservableProperty] private bool _isSelected;

    protected LibraryFilterViewModelSection(ViewModelDeps deps,
        Action<LibraryFilterViewModelSection> selectSection,
        Action filterChanged) : base(deps)
    {
        _selectSection = selectSection;
        _filterChanged = filterChanged;
    }

    /// <summary>
    /// Computed on each read, so the class raises its change notification itself after toggles and
    /// through NotifySelectionStateChanged.
    /// </summary>
    public bool AnySelected => Items.Any(item => item.IsSelected);
    /// <summary>
    /// True for the non-generic IFilterApplicable or for any closed form of
    /// IFilterApplicable&lt;&gt;; the reflection check covers sections that implement only the
    /// generic interface.
    /// </summary>
    public bool IsFilterSection =>
        this is IFilterApplicable ||
        GetType().GetInterfaces().Any(interfaceType => interfaceType.IsGenericType &&
                                                       interfaceType.GetGenericTypeDefinition() ==
                                                       typeof(IFilterApplicable<>));
    public bool IsActionSection =>
        this is IActionSection;

    public event EventHandler<SectionActionCompletedEventArgs> ActionCompleted;

    [RelayCommand]
    private void Select() => _selectSection.Invoke(this);

    protected void AddItem(SelectableItemBase item)
    {
        // Wiring the handler before adding means every item in Items routes its toggles through
        // this section.
        item.SetToggleHandler(ToggleItemAsync);
        Items.Add(item);
    }

    protected void AddItems(IEnumerable<SelectableItemBase> items)
    {
        foreach (SelectableItemBase item in items)
            AddItem(item);
    }

    private async Task ToggleItemAsync(SelectableItemBase item)
    {
        // Ignores toggles from items that are not in this section's list.
        if (!Items.Contains(item))
            return;

        // Action sections decide what a toggle does, so here the item is not flipped and the
        // filter callback is not invoked.
        if (this is IActionSection actionSection)
        {
            await actionSection.HandleItemToggledAsync(item);
            OnPropertyChanged(nameof(AnySelected));
            return;
        }

        // Example: an unselected genre item becomes selected, AnySelected is re-announced, then
        // the owner is told the filter changed.
        item.IsSelected = !item.IsSelected;
        OnPropertyChanged(nameof(AnySelected));
        _filterChanged();
    }

    /// <summary>
    /// LibraryFilterViewModel reacts to the key "LibraryRefresh" by sending a reload message.
    /// </summary>
    protected void RaiseActionCompleted(string actionKey) =>
        ActionCompleted?.Invoke(this, new SectionActionCompletedEventArgs(actionKey));

    internal void NotifySelectionStateChanged() =>
        OnPropertyChanged(nameof(AnySelected));
}

public class GenreViewModelSection : LibraryFilterViewModelSection, IFilterApplicable, IFilterApplicable<LibraryFilter>
{
    public override LibraryFilterSectionType SectionType => LibraryFilterSectionType.Genre;

    public override string Title => Strings.Common_Filters_Genres;

    public GenreViewModelSection(
        ViewModelDeps deps,
        Action<LibraryFilterViewModelSection> selectSection,
        Action filterChanged,
        IEnumerable<GamingGenre> genres,
        IEnumerable<long> selectedIds = null) : base(deps, selectSection, filterChanged)
    {
        // An item starts selected only when selectedIds contains its genre id; a null selectedIds
        // leaves every item unselected.
        IEnumerable<SelectableGenreItem> uiItems = genres.Select(genre => new SelectableGenreItem
        {
            Genre = genre,
            Text = genre.Name,
            IsSelected = selectedIds?.Contains(genre.Id) == true
        });

        AddItems(uiItems);
    }

    public void ApplyTo(LibraryFilter filter)
    {
        // Replaces the filter's genre set rather than merging into it, so no selection gives an
        // empty set.
        filter.GenresSection.FilterSet = Items.OfType<SelectableGenreItem>()
            .Where(i => i.IsSelected)
            .Select(i => i.Genre.Id)
            .ToHashSet();
    }
    public void SetFrom(LibraryFilter filter)
    {
        // Items whose ids are not in the set are deselected, and ids with no matching item are
        // ignored; callers refresh AnySelected afterwards.
        HashSet<long> selected = filter.GenresSection.FilterSet;

        foreach (SelectableGenreItem item in Items.OfType<SelectableGenreItem>())
            item.IsSelected = selected.Contains(item.Genre.Id);
    }
}

public class MetadataViewModelSection : LibraryFilterViewModelSection, IFilterApplicable, IFilterApplicable<LibraryFilter>
{
    public override LibraryFilterSectionType SectionType => LibraryFilterSectionType.Metadata;

    public override string Title => Strings.Common_Popup_View;

    public MetadataViewModelSection(
            ViewModelDeps deps,
            Action<LibraryFilterViewModelSection> selectSection,
            Action filterChanged,
            IEnumerable<GameMetadataBoolean> availableMetadata,
            IEnumerable<GameMetadataBoolean> selectedMetadata = null)
        : base(deps, selectSection, filterChanged)
    {
        // An item starts selected only when selectedMetadata contains its value; a null
        // selectedMetadata leaves every item unselected.
        IEnumerable<SelectableMetadataItem> uiItems = availableMetadata.Select(m => new SelectableMetadataItem
        {
            Metadata = m,
            Text = m.ToDisplayString(),
            IsSelected = selectedMetadata?.Contains(m) == true
        });

        AddItems(uiItems);
    }

    public void ApplyTo(LibraryFilter filter)
    {
        // Replaces the filter's metadata set with only the selected values.
        filter.MetadataSection.FilterSet = Items.OfType<SelectableMetadataItem>()
            .Where(i => i.IsSelected)
            .Select(i => i.Metadata)
            .ToHashSet();
    }

    public void SetFrom(LibraryFilter filter)
    {
        // Items whose value is missing from the set are deselected, and values with no matching
        // item are ignored.
        HashSet<GameMetadataBoolean> selected = filter.MetadataSection.FilterSet;

        foreach (SelectableMetadataItem item in Items.OfType<SelectableMetadataItem>())
            item.IsSelected = selected.Contains(item.Metadata);
    }
}
