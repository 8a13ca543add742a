namespace Zendavia.Controls;

/// <summary>
/// Defines the anchor point of an overlay element.
/// This determines both positioning and stretching behavior.
/// </summary>
public enum OverlayAnchor
{
    // Standard anchored positions (no stretching)
    
    /// <summary>
    /// Anchors the element to the top-left corner.
    /// </summary>
    TopLeft,

    /// <summary>
    /// Anchors the element to the center of the top edge (horizontally centered, top aligned).
    /// </summary>
    TopCenter,
    
    /// <summary>
    /// Anchors the element to the top-right corner.
    /// </summary>
    TopRight,
    
    // Edge stretching positions (horizontal stretch)
    
    /// <summary>
    /// Stretches the element horizontally across the full width at the top edge.
    /// </summary>
    TopStretch,
    
    /// <summary>
    /// Centers the element both horizontally and vertically.
    /// </summary>
    Center,
    
    /// <summary>
    /// Anchors the element to the bottom-left corner.
    /// </summary>
    BottomLeft,
    
    /// <summary>
    /// Anchors the element to the center of the bottom edge (horizontally centered, bottom aligned).
    /// </summary>
    BottomCenter,
    
    /// <summary>
    /// Anchors the element to the bottom-right corner.
    /// </summary>
    BottomRight,
    
    /// <summary>
    /// Stretches the element horizontally across the full width at the bottom edge.
    /// </summary>
    BottomStretch,

    /// <summary>
    /// Remains an absolute element. The element will not be stretched horizontally.
    /// </summary>
    Absolute,

    /// <summary>
    /// Stretches the item horizontally and vertically,
    /// doesnt preserve aspect ratio.
    /// </summary>
    Cover,
    
    /// <summary>
    /// Stretches the item horizontally and vertically on top of the
    /// parent bounds.
    /// 
    /// The top left of the item will be 0.2x of the parent height from the
    /// top.
    /// The bottom right of the item will be 0.2x of the parent height from
    /// the bottom.
    /// </summary>
    OffsetCover
}
