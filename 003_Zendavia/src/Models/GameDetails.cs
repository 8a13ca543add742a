/*
 * Holds the data for one game's page as an observable model, and keeps its inventory sources, its
 * active source and its background image consistent through generated property-change hooks.
 * Assigning Sources keeps the active source by InternalName, or picks a default-flagged entry when
 * none is set. Assigning ActiveSource moves the Selected flag between matching entries in Sources.
 * Assigning InventoryGame swaps that game's source objects into Sources. ChooseActiveSource runs
 * an ordered fallback search, and Background falls back to the first image in Media.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Abstractions;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Mvvm;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums;
using Zendavia.Utilities;

namespace Zendavia.Models;

/// <summary>
/// Primary game detail view — full presentation surface for a game page.
/// </summary>
public partial class GameDetails : ZendaviaPresentationObject, INavigableGame
{
    [ObservableProperty] public partial long Id { get; set; }
    [ObservableProperty] public partial long? OrganizationId { get; set; }
    [ObservableProperty] public partial string Name { get; set; } = string.Empty;
    [ObservableProperty] public partial string? Description { get; set; }
    public List<Publisher> Publishers { get; set; } = [];
    public List<DeveloperDto> Developers { get; set; } = [];
    [ObservableProperty] public partial DateTime? ReleaseDateUtc { get; set; }
    [ObservableProperty] public partial bool AvailableOnZendavia { get; set; }
    [ObservableProperty] public partial string? Background { get; set; }
    [ObservableProperty] public partial string? BackgroundTitleCard { get; set; }
    [ObservableProperty] public partial string? Cover { get; set; }
    [ObservableProperty] public partial string? Icon { get; set; }
    [ObservableProperty] public partial string? TitleCard { get; set; }
    [ObservableProperty] public partial ObservableCollection<GameMedium> Media { get; set; } = [];
    [ObservableProperty] public partial ParentalRating? Rating { get; set; }
    public List<GamingGenreDto> Genres { get; set; } = [];
    public List<GamingTagDto> Tags { get; set; } = [];
    public List<GamingVibeDto> Vibes { get; set; } = [];
    [ObservableProperty] public partial bool ModSupport { get; set; }

    // Zendavia Library
    [JsonIgnore]
    public bool HasSources => Sources.Count > 0;

    [JsonIgnore]
    public bool HasIcon => !string.IsNullOrEmpty(Icon);

    /// <summary>
    /// Replacing the collection raises notices for ManySources and HasSources. Adding to or
    /// removing from the same collection goes through no setter, so those notices are not raised
    /// then.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ManySources)), NotifyPropertyChangedFor(nameof(HasSources))]
    public partial ObservableCollection<InventoryGameSource> Sources { get; set; } = [];

    /// <summary>
    /// True only from three sources upward, so a count of two gives false.
    /// </summary>
    public bool ManySources => Sources.Count > 2;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasActiveSource))]
    public partial InventoryGameSource? ActiveSource { get; set; }

    public bool HasActiveSource => ActiveSource is not null;

    [ObservableProperty] public partial InventoryGame? InventoryGame { get; set; }
    [ObservableProperty] public partial InventoryGameSource? DefaultSource { get; set; }
    [ObservableProperty] public partial GameOwnership Ownership { get; set; }

    [ObservableProperty] public partial GameTrackingOptions TrackingOptions { get; set; } = new();

    public bool HasVideo => Media.Any(x => x.IsVideo);

    /// <summary>
    /// Each step takes a name from a different place and looks it up in Sources, and the first
    /// match wins. For example, with DefaultSource null and inventory sources A (Owned) and B
    /// (IsDefault), step two picks B before ownership is checked. The saved name is tried early
    /// only if the inventory game lists it; otherwise it is tried last. If nothing matches,
    /// ActiveSource keeps its value.
    /// </summary>
    public void ChooseActiveSource(string? savedSourceName)
    {
        // A null InventoryGame gives an empty list, so every step that searches inventory sources
        // yields null and falls through.
        var sources = InventoryGame?.Sources ?? [];

        var chosen = Find(DefaultSource?.InternalName)
            ?? Find(sources.FirstOrDefault(s => s.IsDefault)?.InternalName)
            ?? Find(sources.FirstOrDefault(s => s.InstallStatus is InstallStatus.Owned or InstallStatus.Queued or InstallStatus.Installing)?.InternalName)
            ?? Find(sources.FirstOrDefault(s => s.IsLaunchable)?.InternalName)
            ?? (sources.Any(s => s.InternalName == savedSourceName)
                ? Find(savedSourceName) : null)
            ?? Find(InventoryGame?.DefaultSource?.InternalName)
            ?? Find(savedSourceName);

        if (chosen is not null) ActiveSource = chosen;
    }
    
    /// <summary>
    /// Null or empty names return null, so a missing name never matches a source whose InternalName
    /// is empty.
    /// </summary>
    private InventoryGameSource? Find(string? internalName) =>
        string.IsNullOrEmpty(internalName) ? null
        : Sources.FirstOrDefault(s => s.InternalName == internalName);
    
    
    
    // Localized strings
    public string PublisherName => Publishers.FirstOrDefault()?.Name ?? "";
    public string DeveloperName => Developers.FirstOrDefault()?.Name ?? "";
    /// <summary>
    /// Uses the short date pattern of AppCulture.Current, and gives an empty string when there is
    /// no date.
    /// </summary>
    public string ReleaseDateString => ReleaseDateUtc?.ToString("d", AppCulture.Current) ?? "";

    /// <summary>
    /// Assigning Background below re-enters this handler with a non-null value, so it stops after
    /// one pass. With no image, or an image whose Medium is null, Background stays null.
    /// </summary>
    partial void OnBackgroundChanged(string? oldValue, string? newValue)
    {
        // Fills in whenever the background is null, left unset (see OnMediaChanged) or cleared.
        if (newValue is null)
        {
            // Use the image as a background if no background is provided
            var bgImageIndex = Media.FirstOrDefault(a => a.IsImage);
            if (bgImageIndex is not null && bgImageIndex.Medium is not null)
            {
                Background = bgImageIndex.Medium;
            }
        }
    }

    // Mapping sets Media after Background, so a background left unset is filled in once Media arrives.
    partial void OnMediaChanged(ObservableCollection<GameMedium> value) => OnBackgroundChanged(null, Background);
    
    /// <summary>
    /// If the old active source's name is absent from the new list, neither branch assigns it, so
    /// ActiveSource keeps the old object.
    /// </summary>
    partial void OnSourcesChanged(ObservableCollection<InventoryGameSource>? oldValue, ObservableCollection<InventoryGameSource>? newValue)
    {
        if (newValue is not null && newValue.Count > 0)
        {
            // Try to keep the active source if possible
            if (ActiveSource is not null)
            {
                var newMatch = newValue.FirstOrDefault(s => s.InternalName == ActiveSource.InternalName);
                if (newMatch is not null)
                {
                    // The setter has already stored newValue in Sources, so OnActiveSourceChanged
                    // marks the matching entry of the new list as Selected.
                    ActiveSource = newMatch;
                    return;
                }
            }
            else
            {
                // If no active source was set, set it to the default/first source, prioritizing the current default source if available
                ActiveSource = newValue.OrderByDescending(a => a.IsDefault).FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// Matching is by InternalName, not by reference, so the flags land on the objects in Sources
    /// even when the values come from another list. When the old and new values share a name, the
    /// flag is cleared and then set again, so it ends true.
    /// </summary>
    partial void OnActiveSourceChanged(InventoryGameSource? oldValue, InventoryGameSource? newValue)
    {
        if (Sources is null || Sources.Count == 0) return;

        var oldSource = Sources.FirstOrDefault(s => s.InternalName == oldValue?.InternalName);
        if (oldSource is not null) oldSource.Selected = false;

        var newSource = Sources.FirstOrDefault(s => s.InternalName == newValue?.InternalName);
        if (newSource is not null) newSource.Selected = true;
    }

    /// <summary>
    /// Replacing items through the indexer does not call the Sources setter, so OnSourcesChanged
    /// does not run. Every qualifying entry becomes ActiveSource in turn, so the last one wins. For
    /// example, with Sources [A, B], A active and B now marked default, A is set first and then B.
    /// </summary>
    partial void OnInventoryGameChanged(InventoryGame? value)
    {
        if (InventoryGame is not null)
        {
            // Keep game sources in sync if the inventory game changes
            for (var i = 0; i < Sources.Count; i++)
            {
                var existingSource = InventoryGame.Sources
                    .FirstOrDefault(a => a.InternalName == Sources[i].InternalName);

                if (existingSource is null) continue;

                var isActiveSource = ActiveSource?.InternalName == existingSource.InternalName;
                
                Sources[i] = existingSource;

                if (existingSource.IsDefault || isActiveSource)
                {
                    ActiveSource = existingSource;
                }
            }
        }
    }
}
