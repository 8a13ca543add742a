using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

/// <summary>
/// A SlidingCarouselView that can render an optional primary "highlight" slot with
/// its own size and template.
///
/// - The highlight slot (the primary slot, when a select behavior is set) receives
///   HighlightWidth/HighlightHeight and HighlightTemplate.
/// - All other slots use the base sizing and ItemTemplate.
/// </summary>
public class SlidingHighlightCarouselView : SlidingCarouselView
{
    /// <summary>
    /// A template change rebuilds slots, unlike the size properties, which only trigger a layout
    /// pass.
    /// </summary>
    public static readonly BindableProperty HighlightTemplateProperty =
        BindableProperty.Create(
            nameof(HighlightTemplate),
            typeof(DataTemplate),
            typeof(SlidingHighlightCarouselView),
            propertyChanged: (b, _, _) => ((SlidingHighlightCarouselView) b).RebuildSlotsAndRender());

    /// <summary>
    /// Defaults match the base config's 160x160 item size, so a highlight without explicit sizing
    /// looks like a regular slot.
    /// </summary>
    public static readonly BindableProperty HighlightWidthProperty =
        BindableProperty.Create(
            nameof(HighlightWidth),
            typeof(double),
            typeof(SlidingHighlightCarouselView),
            160d,
            propertyChanged: (b, _, _) => ((SlidingHighlightCarouselView) b).OnLayoutChanged());

    public static readonly BindableProperty HighlightHeightProperty =
        BindableProperty.Create(
            nameof(HighlightHeight),
            typeof(double),
            typeof(SlidingHighlightCarouselView),
            160d,
            propertyChanged: (b, _, _) => ((SlidingHighlightCarouselView) b).OnLayoutChanged());

    /// <summary>
    /// Template used specifically for the highlight slot.
    /// </summary>
    public DataTemplate? HighlightTemplate
    {
        get => (DataTemplate?) GetValue(HighlightTemplateProperty);
        set => SetValue(HighlightTemplateProperty, value);
    }

    /// <summary>
    /// Width used for the highlight slot.
    /// </summary>
    public double HighlightWidth
    {
        get => (double) GetValue(HighlightWidthProperty);
        set => SetValue(HighlightWidthProperty, value);
    }

    /// <summary>
    /// Height used for the highlight slot.
    /// </summary>
    public double HighlightHeight
    {
        get => (double) GetValue(HighlightHeightProperty);
        set => SetValue(HighlightHeightProperty, value);
    }

    /// <summary>
    /// The highlight exists only when a select behavior is set; with OnSelectBehavior.None every
    /// slot, including the primary offset, uses base sizing.
    /// </summary>
    protected override (double width, double height) GetSlotSize(int slotIndex, object? item)
    {
        var isHighlightedSlot =
                OnSelectBehavior != OnSelectionOption.None && slotIndex == PrimarySlotOffset;

        if (!isHighlightedSlot)
            return base.GetSlotSize(slotIndex, item);

        return (HighlightWidth, HighlightHeight);
    }

    /// <summary>
    /// Must use the same highlight test as GetSlotSize so the enlarged slot and the highlight
    /// template always coincide.
    /// </summary>
    protected override View? BuildSlotContent(int slotIndex, object item)
    {
        var isHighlightedSlot =
                OnSelectBehavior != OnSelectionOption.None && slotIndex == PrimarySlotOffset;

        // A null HighlightTemplate on the highlight slot falls through to the base content, not to
        // ItemTemplate.
        DataTemplate? t = isHighlightedSlot
                              ? HighlightTemplate
                              : ItemTemplate;

        if (t is not null)
        {
            // The template root must be a View; any other root type throws on this cast.
            var view = (View) t.CreateContent();
            view.BindingContext = item;
            return view;
        }

        return base.BuildSlotContent(slotIndex, item);
    }
}
