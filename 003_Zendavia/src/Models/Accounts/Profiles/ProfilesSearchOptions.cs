/*
 * Bindable models for a profile's games and achievements: the CommunityToolkit source generator
 * turns each [ObservableProperty] field into a public property that raises change notifications,
 * which is why both classes are partial.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Abstractions;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts.Profiles;

public partial class ProfileGame : ZendaviaPresentationObject, INavigableGame
{
    [ObservableProperty] private long _id;

    [ObservableProperty] string? _icon;

    [ObservableProperty] string? _cover;

    [ObservableProperty] string? _background;

    [ObservableProperty] string? _backgroundTitleCard;

    [ObservableProperty] private bool _whiteLabeled;
    [ObservableProperty] private long _organizationId;

    [ObservableProperty] ParentalRating _rating;

    /// <summary>
    /// Starts as an empty string, so bindings see a non-null name until one is assigned.
    /// </summary>
    [ObservableProperty] string _name = string.Empty;
}

public partial class ProfileGameAchievement : ZendaviaPresentationObject
{
    [ObservableProperty] long _id;

    [ObservableProperty] string _name = string.Empty;

    [ObservableProperty] string _description = string.Empty;

    [ObservableProperty] string? _icon;
}
