/*
 * Holds one stored query as observable properties, so bound views refresh when any field changes,
 * such as its title, sort order, image or daily date.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>One stored Kai query.</summary>
public partial class KaiQuery : ZendaviaPresentationObject
{
    [ObservableProperty] private long id;
    [ObservableProperty] private string? query;
    [ObservableProperty] private string? title;
    [ObservableProperty] private long? sortOrder;
    [ObservableProperty] private string? image;
    [ObservableProperty] private DateTime? dailyDate;
    [ObservableProperty] private string? type;
}
