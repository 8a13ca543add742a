using System.Diagnostics.CodeAnalysis;
using Zendavia.Models.Controls.Interfaces.Dropdowns;

namespace Zendavia.Models.Stubs;

/// <summary>
/// A dropdown item with a key and a type.
/// </summary>
public partial class KeyedDropdownItem : DropdownItem, IDropdownItem
{
    /// <summary>
    /// Gets or sets the key.
    /// </summary>
    public long Key { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    public required string Type { get; set; }
}
