/*
 * Observable skin model with generated change-notifying properties for naming, image paths,
 * ownership, availability dates and app themes, plus selection state kept out of JSON.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class SolrelioSkin : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;

    [ObservableProperty]
    string name = string.Empty;

    /// <summary>
    /// Upper-cases only the first letter, so "ember" gives "Ember" and "a" gives "A" because
    /// Name[1..] is then empty; a null or empty name yields an empty string. It has no JsonIgnore,
    /// so it is serialized too.
    /// </summary>
    public string CommonName
    {
        get
        {
            if (string.IsNullOrEmpty(Name))
                return string.Empty;

            return char.ToUpper(Name[0]) + Name[1..];
        }
    }

    [ObservableProperty]
    string description = string.Empty;

    [ObservableProperty]
    string? background;

    [ObservableProperty]
    string? medium;

    [ObservableProperty]
    string? avatar;

    [ObservableProperty]
    string? preview;

    [ObservableProperty]
    string? icon;

    [ObservableProperty]
    string? iconActive;

    [ObservableProperty]
    string? tileImage;

    [ObservableProperty]
    bool owned;

    [ObservableProperty]
    DateTime? claimedAt;

    [ObservableProperty]
    DateTime startDate;

    [ObservableProperty]
    DateTime endDate;

    [ObservableProperty]
    ObservableCollection<SolrelioAppTheme> appThemes;

    [ObservableProperty]
    string? mobilePreview;

    [ObservableProperty]
    string? mobileCharacter;

    /// <summary>
    /// These flags and IsActiveSkin are view state only, excluded from serialization.
    /// </summary>
    [JsonIgnore, ObservableProperty]
    bool selected;

    [JsonIgnore, ObservableProperty]
    bool isActiveSkin;
}
