/*
 * Bindable organization model whose properties use CommunityToolkit.Mvvm generated partial
 * implementations, so each assignment of a new value raises change notifications and views bound
 * to it refresh.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Domain;
using Zendavia.Models.Abstractions;

using CommunityToolkit.Mvvm.ComponentModel;  
using CommunityToolkit.Mvvm.Input;

namespace Zendavia.Models.Organizations;

public partial class Organization : ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string? Description { get; set; }
    [ObservableProperty]
    public partial string? BusinessUrl { get; set; }
    [ObservableProperty]
    public partial bool WhiteLabeled { get; set; }
    [ObservableProperty]
    public partial string? Logo { get; set; }
    [ObservableProperty]
    public partial string? Background { get; set; }
    [ObservableProperty]
    public partial string? Icon { get; set; }
    [ObservableProperty]
    public partial string? TitleCard { get; set; }

    /// <summary>
    /// Starts as an empty string, so Name is non-null even before it is assigned, unlike the
    /// optional text and image fields.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
}
