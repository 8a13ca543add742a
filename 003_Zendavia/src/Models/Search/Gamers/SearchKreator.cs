/*
 * Minimal bindable search result with generated observable properties, where DisplayName starts
 * empty while Icon may stay null.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Domain;

using CommunityToolkit.Mvvm.ComponentModel;  
using CommunityToolkit.Mvvm.Input;

namespace Zendavia.Models.Search.Gamers;

public partial class SearchKreator : ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string? Icon { get; set; }

    [ObservableProperty]
    public partial string DisplayName { get; set; } = string.Empty;
}
