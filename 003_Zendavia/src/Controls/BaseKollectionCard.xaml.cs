/*
 * Shows an enlarged hover overlay for a card bound to a detailed kollection game, built from a
 * template in the card's resources. The constructor passes its media parts to the base class, and
 * the hover override checks its preconditions before placing the overlay at the card's on-screen
 * position.
 */
using Zendavia.Extensions;
using Zendavia.ViewModels.Kollections;
using Zendavia.Windowing;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls;

public partial class BaseKollectionCard : GameMediaCore
{
    public DetailedKollectionGameViewModel? Game => BindingContext as DetailedKollectionGameViewModel;

    public BaseKollectionCard()
    {
        InitializeComponent();
        RegisterParts(MediaHost, BackgroundImage, MuteButton);
    }

    protected override void OnPointerOverlayServiceCall()
    {
        // Each guard returns silently, so hovering does nothing without preview, a bound game, an
        // overlay service or the template.
        if (!IsPreviewEnabled) return;
        if (Game is null) return;
        if ((Window as ZendaviaWindow)?.Shell?.OverlayService is null) return;
        if (!TryGetTemplate("DetailedKollectionHoverTemplate", out var template)) return;

        var collapsedSize = this.GetActualRenderedSize();
        var relativeRect = this.GetScaledAndScrolledLocationOnScreen();

        // The expanded size works out like this: a 200x120 card becomes 300x240, because the width
        // is scaled by 1.5 and the height becomes (height + 40) * 1.5.
        var layoutItem = new SmartLayoutItem
        {
            LayoutKey = -1,
            CollapsedWidth  = collapsedSize.Width,
            CollapsedHeight = collapsedSize.Height,
            ExpandedWidth = (collapsedSize.Width + 0) * 1.5,
            ExpandedHeight = (collapsedSize.Height + 40) * 1.5,
            ContentTemplate = template,
            TemplateContext = this,
            CloseDelayMs = 200
        };

        layoutItem.ShowAt(new Point(relativeRect.X, relativeRect.Y), null);
    }

    private bool TryGetTemplate(string key, out DataTemplate? template)
    {
        template = default;
        // Only a DataTemplate counts, so any other resource under this key returns false.
        if (Resources.TryGetValue(key, out var raw) && raw is DataTemplate dt) { template = dt; return true; }
        return false;
    }
}
