/*
 * Game fields for an admin list as observable properties; changing the release date also raises a
 * change notice for its formatted text.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminGameSummary : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;

    [ObservableProperty]
    string name = string.Empty;

    [ObservableProperty]
    string cover;

    [ObservableProperty]
    string backgroundTitleCard;

    [ObservableProperty]
    [NotifyPropertyChangedFor("ReleaseDateUtcAsString")]
    DateTime? releaseDateUtc;

    /// <summary>
    /// Month/day/year using the current culture's date separator; no date gives N/A.
    /// </summary>
    public string ReleaseDateUtcAsString => ReleaseDateUtc.HasValue ? ReleaseDateUtc.Value.ToString("MM/dd/yyyy") : "N/A";
}
