/*
 * Represents one game in an account's inventory as an observable object whose generated properties
 * raise change notifications for binding. Ownership, platforms, genre ids and display strings are
 * derived from Sources, Genres, PlayTime and OriginalReleaseDateUtc on every read. MetadataLookup
 * is the only derived set kept as state, and it is rebuilt whenever Hidden, Favorite or HasMods
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Utilities;

namespace Zendavia.Models.Accounts.Inventories;

public partial class InventoryGame : ZendaviaPresentationObject
{

    [ObservableProperty]
    private long id;
    [ObservableProperty]
    private long organizationId;
    [ObservableProperty]
    private string name = string.Empty;
    /// <summary>
    /// Assigning a new collection also raises a change for Owned, but adding or removing items
    /// inside it does not.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Owned))]
    private ObservableCollection<InventoryGameSource> sources = [];
    [ObservableProperty]
    private List<GamingGenre> genres = [];
    [ObservableProperty]
    private int playTime;
    [ObservableProperty]
    private string cover;
    [ObservableProperty]
    private string background;
    [ObservableProperty]
    private string backgroundTitleCard;
    [ObservableProperty]
    private DateTime originalReleaseDateUtc;
    [ObservableProperty]
    private ParentalRating rating;
    [ObservableProperty]
    private InventoryGameBuildInfo buildInfo;
    [ObservableProperty]
    private InventoryGameSource defaultSource;
    [ObservableProperty]
    private bool hidden;
    [ObservableProperty]
    private bool favorite;
    [ObservableProperty]
    private bool hasMods;
    [ObservableProperty]
    private bool recentlyVisible = false;
    [ObservableProperty]
    private bool running;
    /// <summary>
    /// Folder name of the installed game under the install folder; no DTO carries it, so it stays
    /// empty until the app sets it.
    /// </summary>
    [ObservableProperty]
    private string pathAlias = string.Empty;


    /// <summary>
    /// True only when some source has internal name "Zendavia" and is playable; an empty Sources
    /// gives false.
    /// </summary>
    [JsonIgnore]
    public bool Owned => Sources.Any(a => a.InternalName == "Zendavia" && a.Playable);
    [JsonIgnore]
    public string PlayTimeString => GetPlayTimeString();
    [JsonIgnore]
    public bool IsDownloadable => CheckDownloadStatus();
    [JsonIgnore]
    public string ReleaseString => $"{Strings.Common_Store_ReleasesOn}: {OriginalReleaseDateUtc.ToString("d", AppCulture.Current)}";

    /// <summary>
    /// Downloadable once the current UTC time is past the release date; an unset DateTime.MinValue
    /// date makes this true.
    /// </summary>
    private bool CheckDownloadStatus()
    {
        return DateTime.UtcNow > OriginalReleaseDateUtc;
    }
    /// <summary>
    /// PlayTime is read as seconds: 0 gives an empty string and under 60 a less-than-a-minute
    /// label. Below 3600 it shows whole minutes, otherwise whole hours, and integer division drops
    /// the remainder, so 150 gives 2 minutes and 5400 gives 1 hour.
    /// </summary>
    private string GetPlayTimeString()
    {
        if (PlayTime == 0)
            return "";

        if (PlayTime < 60)
            return $"{Strings.UserPages_Inventory_TimePlayed}: {Strings.Common_Times_LessThanAMinute}";

        if (PlayTime < 3600)
            return $"{Strings.UserPages_Inventory_TimePlayed}: {(decimal.Truncate(PlayTime / 60))} {Strings.Common_Times_Mins}";

        return $"{Strings.UserPages_Inventory_TimePlayed}: {decimal.Truncate(PlayTime / 3600)} {Strings.Common_Times_Hours}";
    }

    public HashSet<long> GenreLookup => Genres.Select(g => g.Id).ToHashSet();
    public HashSet<GameMetadataBoolean> MetadataLookup { get; } = [];
    public HashSet<UnflaggedGamePlatformType> PlatformLookup => Sources.Select(s => ProductSourceTypes.InternalNameToUnflaggedPlatformEnum(s.InternalName)).ToHashSet();

    /// <summary>
    /// Orders sources by the position of their internal name in PreferredOrder and takes the first;
    /// an empty Sources yields null.
    /// </summary>
    public InventoryGameSource PreferredSource => Sources.OrderBy(source => ProductSourceTypes.PreferredOrder.IndexOf(source.InternalName)).FirstOrDefault();

    /// <summary>
    /// The set instance never changes, so a change is raised explicitly after refilling it.
    /// </summary>
    private void SyncMetadataLookup()
    {
        MetadataLookup.Clear();
        if (Favorite)
            MetadataLookup.Add(GameMetadataBoolean.Favorite);
        if (Hidden)
            MetadataLookup.Add(GameMetadataBoolean.Hidden);
        if (HasMods)
            MetadataLookup.Add(GameMetadataBoolean.HasMods);
        OnPropertyChanged(nameof(MetadataLookup));
    }

    partial void OnHiddenChanged(bool value) => SyncMetadataLookup();
    partial void OnFavoriteChanged(bool value) => SyncMetadataLookup();
    partial void OnHasModsChanged(bool value) => SyncMetadataLookup();
}
