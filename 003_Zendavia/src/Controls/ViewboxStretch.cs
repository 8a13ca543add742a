using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls;

/// <summary>
/// Behavior when the content is smaller or larger than the slot.
/// </summary>
public enum ViewboxStretch
{
    /// <summary>Preserve aspect ratio; fit entirely within slot.</summary>
    Uniform,
    /// <summary>Preserve aspect ratio; fill slot, cropping overflow.</summary>
    UniformToFill,
    /// <summary>Ignore aspect ratio; stretch to fill slot exactly.</summary>
    Fill
}
