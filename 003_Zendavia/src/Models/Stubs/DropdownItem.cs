using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Controls.Interfaces.Dropdowns;
using Zendavia.Mvvm;

namespace Zendavia.Models.Stubs;

/// <summary>
/// Represents an item in an autocomplete dropdown.
/// </summary>
public partial class DropdownItem : ZendaviaPresentationObject, IDropdownItem
{
    /// <summary>
    /// Gets or sets the display text.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets a value indicating whether the item is selected.
    /// </summary>
    [ObservableProperty]
    public partial bool Selected { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the item is expected to focus.
    /// </summary>
    [ObservableProperty]
    public partial bool IsExpectedToFocus { get; set; }
}
