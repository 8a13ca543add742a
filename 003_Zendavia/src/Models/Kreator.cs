/*
 * Observable creator model in which each annotated field becomes a change-notifying property,
 * alongside two computed, JSON-ignored values used for icon display.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Text.Json.Serialization;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class Kreator : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;

    [ObservableProperty]
    string displayName = string.Empty;

    [ObservableProperty]
    string? icon;

    /// <summary>
    /// Takes DisplayName's first character unchanged, so "nova" gives "n"; a null or empty name
    /// gives "K".
    /// </summary>
    [JsonIgnore]
    public string IconLetter => !string.IsNullOrEmpty(DisplayName) ? DisplayName[0].ToString() : "K";

    [ObservableProperty]
    long? fallbackColorIndex;

    [JsonIgnore]
    public string FallbackIcon => "placeholder_game_cover.png";

    [ObservableProperty]
    bool subbed;

    [ObservableProperty]
    bool favorite;

    [ObservableProperty]
    bool followed;
}
