/*
 * Describes a suggested game for admin views as generated observable properties, with the release
 * date also exposed as display text whose change is raised whenever the date changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui;
using Zendavia.Shared.Enums;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminSuggested : ZendaviaPresentationObject
{
    [ObservableProperty] private long id;
    [ObservableProperty] private string name = string.Empty;
    [ObservableProperty] private string cover;
    [ObservableProperty] private string background;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ReleaseDateUtcAsString))] private DateTime releaseDateUtc;

    /// <summary>
    /// DateTime.MinValue, the default for an unset date, shows as N/A.
    /// </summary>
    public string ReleaseDateUtcAsString => ReleaseDateUtc == DateTime.MinValue ? "N/A" : ReleaseDateUtc.ToString("MM/dd/yyyy");
}
