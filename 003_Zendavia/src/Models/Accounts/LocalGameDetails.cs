/*
 * Holds one game's locally known details for binding to the UI. Fields marked ObservableProperty
 * become generated public properties that raise change notifications, and the ObservableCollection
 * members report item additions and removals. The read-only properties at the end are recomputed
 * on each read, and the library icon comes from mapping Platform to an internal name that keys a
 * static file-name table.
 */
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Models.Accounts;

public partial class LocalGameDetails : ZendaviaPresentationObject
{
    // Core identification
    public Guid Id { get; set; }

    [ObservableProperty] private string name = string.Empty;

    [ObservableProperty] private string filePath = string.Empty;
    public string ExternalId { get; set; } = string.Empty;

    // Behavioral
    public Zendavia.Shared.Enums.Filters.UnflaggedGamePlatformType Platform { get; set; }

    // Rich content
    [ObservableProperty] private string description;

    /// <summary>
    /// Nullable so that a game without a known release date can hold no value.
    /// </summary>
    [ObservableProperty] private DateTime? releaseDateUtc;

    // Media
    public ObservableCollection<GameMedium> Media { get; set; } = [];

    // Companies
    public ObservableCollection<PublisherDto> Publishers { get; set; } = [];
    public ObservableCollection<DeveloperDto> Developers { get; set; } = [];

    // Taxonomies
    public ObservableCollection<GamingGenre> Genres { get; set; } = [];

    public ObservableCollection<string> Tags { get; set; } = [];
    public ObservableCollection<string> Vibes { get; set; } = [];

    // Assets
    [ObservableProperty] private string background;

    [ObservableProperty] private string backgroundTitleCard;
    [ObservableProperty] private string cover;
    [ObservableProperty] private string icon;

    [ObservableProperty] private ParentalRating rating;

    // Computed properties
    public bool UserCreated => Platform is UnflaggedGamePlatformType.UserCreated;

    /// <summary>
    /// False when Icon is null as well as when it is empty.
    /// </summary>
    public bool HasIcon => !string.IsNullOrEmpty(Icon);

    /// <summary>
    /// Takes only the first developer's name, and gives null when Developers is empty.
    /// </summary>
    public string Developer => Developers.FirstOrDefault()?.Name;
    public string Publisher => Publishers.FirstOrDefault()?.Name;

    public string ProductSourceString => ProductSourceTypes.UnflaggedPlatformEnumToInternalName(Platform);

    /// <summary>
    /// Gives null when ProductSourceString is not a key in the table; the dictionary's default
    /// comparer makes the lookup case-sensitive.
    /// </summary>
    public string LibraryIconImageSource =>
        _libraryIcons.TryGetValue(ProductSourceString, out string icon) ? icon : null;

    /// <summary>
    /// Keys must equal the exact strings that UnflaggedPlatformEnumToInternalName returns, or the
    /// icon lookup misses. The table is static, so every instance shares it.
    /// </summary>
    private static readonly Dictionary<string, string> _libraryIcons = new()
    {
        { "Epic", "epic_icon_premium.png" },
        { "GeForceNOW", "geforce_now_icon_premium.png" },
        { "Zendavia", "solrelio_icon.png" },
        { "Steam", "steam_icon_premium.png" },
        { "Xbox", "xbox_icon_premium.png" },
        { "XboxCloud", "xbox_cloud_icon_premium.png" },
        { "Battlestate", "battlestate_games_icon_premium.png" },
        { "Riot", "riot_games_icon_premium.png" },
        { "Gog", "gog_galaxy_icon_premium.png" },
        { "UbisoftConnect", "ubisoft_connect_icon_premium.png" }
    };
}
