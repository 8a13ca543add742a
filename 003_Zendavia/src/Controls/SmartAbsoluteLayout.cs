/*
 * Hosts at most one popup-like SmartLayoutItem at a time. The item is placed in collapsed form at
 * an anchor point and then animated to an expanded rectangle chosen from a placement preference.
 * AddSmartItem clears every child, detaches the item from any other layout, computes both
 * rectangles in absolute units, adds the item and starts the animation, in that order.
 * PickExpandedRect derives the expanded rectangle from the collapsed one, the placement and the
 * margins, and can optionally clamp it into the layout's current Width and Height. Any size change
 * clears the layout, so an open item closes on resize.
 */
using System;
using System.Linq;
using Zendavia.Services;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Zendavia.Controls;

public sealed class SmartAbsoluteLayout : AbsoluteLayout
{
    /* ---------- public API ---------- */

    public void Clear()
    {
        // Remove any existing smart items
        foreach (var child in Children.OfType<SmartLayoutItem>().ToList())
        {
            // Smart items get Cleanup before removal, while other children are removed without it.
            // The ToList snapshots allow Children to be modified during the loops.
            child.Cleanup();
            Children.Remove(child);
        }

        // Remove any embedded layouts/controls
        foreach (var child in Children.Where(c => c is not SmartLayoutItem).ToList())
        {
            // Views that are not SmartLayoutItem are removed too, so after Clear the layout has no
            // children at all.
            Children.Remove(child);
        }
    }

    /* ---------- size change hook ---------- */

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        // Runs after the base allocation on every size change, so an open item whose bounds were
        // computed from the previous Width and Height is removed rather than left in place.
        Clear();
    }

    /* ---------- internal helper ---------- */

    internal void AddSmartItem(SmartLayoutItem smartLayoutItem, Point anchor, SmartPlacementOptions options)
    {
        // ------------------------------
        // 0. If the SAME item is already open -> do nothing
        // ------------------------------
        if (Children.FirstOrDefault() is SmartLayoutItem existingSmart &&
            existingSmart.TemplateContext == smartLayoutItem.TemplateContext)
            return;

        // ------------------------------
        // 1. Close any current SmartLayoutItem cleanly
        // ------------------------------
        Clear();

        // ------------------------------
        // 2. Detach incoming layout FROM its current parent (if any)
        // ------------------------------
        if (smartLayoutItem.Parent is Microsoft.Maui.Controls.Layout oldParent && oldParent != this)
        {
            // Removing the item from its previous layout first is what lets the Children.Add below
            // accept an item that is still attached elsewhere.
            oldParent.Children.Remove(smartLayoutItem);
        }

        // ------------------------------
        // 3. Compute bounds
        // ------------------------------

        var offset = new Point(anchor.X + options.Offset.X,
                               anchor.Y + options.Offset.Y);

        // The collapsed rectangle starts at the anchor plus options.Offset and has the item's
        // collapsed size. For example, anchor (100,40) with offset (0,10) and collapsed size 80x40
        // gives (100,50,80,40).
        var collapsed = new Rect(
                                 offset,
                                 new Size(smartLayoutItem.CollapsedWidth,
                                          smartLayoutItem.CollapsedHeight));

        // Width and Height are read at call time. When they are not larger than the expanded size,
        // Math.Max(0, host - size) makes the clamp's upper bound 0, which pins that coordinate to
        // 0.
        var expanded = PickExpandedRect(collapsed,
                                        new Size(smartLayoutItem.ExpandedWidth,
                                                 smartLayoutItem.ExpandedHeight),
                                        options,
                                        Width, Height);

        // ------------------------------
        // 4. Position & add BEFORE animating
        // ------------------------------
        AbsoluteLayout.SetLayoutBounds(smartLayoutItem, collapsed);
        // Flags None makes the bounds absolute units rather than proportions of the layout.
        AbsoluteLayout.SetLayoutFlags(smartLayoutItem, AbsoluteLayoutFlags.None);

        Children.Add(smartLayoutItem); // guaranteed no "already has a parent" crash

        // The item is already in Children at its collapsed bounds when the expanded target is
        // passed to AnimateTo.
        smartLayoutItem.AnimateTo(expanded);
    }

    // returns a rect that keeps its requested size but is guaranteed
    // to intersect the layout (unless the layout itself is 0x0)
    static Rect PickExpandedRect(
        Rect    collapsed,
        Size    expanded,
        SmartPlacementOptions     options,
        double  hostW,
        double  hostH)
    {
        // ---- helpers -------------------------------------------------
        Rect Centered(Rect inner, Size outer) =>
            new(inner.X + (inner.Width  - outer.Width)  / 2,
                inner.Y + (inner.Height - outer.Height) / 2,
                outer.Width,
                outer.Height);

        // Used by the constrained pass below, which clamps each axis only on the sides its
        // placement can overflow. Left only raises X to 0, Right only lowers X to hostW - width,
        // Up and Down clamp X both ways but Y one way, and Center clamps both axes both ways. For
        // example, with hostW 400 and width 150, a Right candidate at X 300 becomes 250. Upper
        // bounds are always Math.Max(0, host - size), so min never exceeds max.
        double Clamp(double v, double min, double max) => v < min ? min : (v > max ? max : v);

        // iterate the caller-supplied preference order
        foreach (var p in options.PreferredOrder)
        {
            // Side placements centre the expanded rectangle on the collapsed one along the other
            // axis and sit one margin away. For example, collapsed (100,50,80,40), expanded
            // 200x120, Down with bottom margin 8 gives X = 100 + (80 - 200) / 2 = 40 and Y = 50 +
            // 40 + 8 = 98. Diagonal placements align an edge instead: DownRight starts at
            // collapsed X plus the left margin, and DownLeft ends at collapsed Right minus the
            // right margin.
            var candidate = p switch
            {
                SmartLayoutPlacement.Center      => Centered(collapsed, expanded),
                SmartLayoutPlacement.Down        => new Rect(collapsed.X + (collapsed.Width - expanded.Width) / 2,
                                                             collapsed.Y + collapsed.Height + options.Margin.Bottom,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.Up          => new Rect(collapsed.X + (collapsed.Width - expanded.Width) / 2,
                                                             collapsed.Y - expanded.Height - options.Margin.Top,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.Right       => new Rect(collapsed.X + collapsed.Width + options.Margin.Right,
                                                             collapsed.Y + (collapsed.Height - expanded.Height) / 2,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.Left        => new Rect(collapsed.X - expanded.Width - options.Margin.Left,
                                                             collapsed.Y + (collapsed.Height - expanded.Height) / 2,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.DownRight   => new Rect(collapsed.X + options.Margin.Left,
                                                             collapsed.Y + collapsed.Height + options.Margin.Bottom,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.DownLeft    => new Rect(collapsed.Right - expanded.Width - options.Margin.Right,
                                                             collapsed.Y + collapsed.Height + options.Margin.Bottom,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.UpRight     => new Rect(collapsed.X + options.Margin.Left,
                                                             collapsed.Y - expanded.Height - options.Margin.Top,
                                                             expanded.Width, expanded.Height),
                SmartLayoutPlacement.UpLeft      => new Rect(collapsed.Right - expanded.Width - options.Margin.Right,
                                                             collapsed.Y - expanded.Height - options.Margin.Top,
                                                             expanded.Width, expanded.Height),
                _ => Centered(collapsed, expanded)
            };

            // no need to constrain
            if (!options.ConstrainToLayoutBounds)
                return candidate; // take the first choice– caller opted into clipping

            // after constraint
            Rect constrained = p switch
                               {                                     // project onto the edge
                                   SmartLayoutPlacement.Left      => new Rect(Math.Max(0, candidate.X),
                                                                              Clamp(candidate.Y, 0, Math.Max(0, hostH - candidate.Height)),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.Right     => new Rect(Math.Min(candidate.X, Math.Max(0, hostW - candidate.Width)),
                                                                              Clamp(candidate.Y, 0, Math.Max(0, hostH - candidate.Height)),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.Up        => new Rect(Clamp(candidate.X, 0, Math.Max(0, hostW - candidate.Width)),
                                                                              Math.Max(0, candidate.Y),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.Down      => new Rect(Clamp(candidate.X, 0, Math.Max(0, hostW - candidate.Width)),
                                                                              Math.Min(candidate.Y, Math.Max(0, hostH - candidate.Height)),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.DownRight => new Rect(Math.Min(candidate.X, Math.Max(0, hostW - candidate.Width)),
                                                                              Math.Min(candidate.Y, Math.Max(0, hostH - candidate.Height)),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.DownLeft  => new Rect(Math.Max(0, candidate.X),
                                                                              Math.Min(candidate.Y, Math.Max(0, hostH - candidate.Height)),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.UpRight   => new Rect(Math.Min(candidate.X, Math.Max(0, hostW - candidate.Width)),
                                                                              Math.Max(0, candidate.Y),
                                                                              candidate.Width, candidate.Height),

                                   SmartLayoutPlacement.UpLeft    => new Rect(Math.Max(0, candidate.X),
                                                                              Math.Max(0, candidate.Y),
                                                                              candidate.Width, candidate.Height),
                                   // "Center" or anything unknown -> use the original fall-back
                                   _ => new Rect(Clamp(candidate.X, 0, Math.Max(0, hostW - candidate.Width)),
                                                 Clamp(candidate.Y, 0, Math.Max(0, hostH - candidate.Height)),
                                                 candidate.Width, candidate.Height)
                               };

            // Hand the preferred, now clamped, rectangle to the caller
            return constrained;
        }

        // ---- fall-back: centred & clamped -----------------------------
        var fallback = Centered(collapsed, expanded);
        // Reached only when PreferredOrder has no entries, because the loop returns on its first
        // pass in both the constrained and unconstrained cases. The result is the centred
        // rectangle clamped into the host on both axes.
        return new Rect(
                        Clamp(fallback.X, 0, Math.Max(0, hostW - fallback.Width)),
                        Clamp(fallback.Y, 0, Math.Max(0, hostH - fallback.Height)),
                        fallback.Width,
                        fallback.Height);
    }
}

/// <summary>
/// Plain mutable data holder with no behaviour of its own.
/// </summary>
public class SmartAbsoluteLayoutCommandArgs
{
    public Rect   Anchor { get; set; }
    public object Item   { get; set; }
    public double Height { get; set; }
    public double Width  { get; set; }
}
