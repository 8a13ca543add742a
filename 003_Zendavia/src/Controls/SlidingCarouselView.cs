/*
 * Shows a row of item views cut from a list, starting at a chosen index, with an optional header
 * (left template plus navigation buttons) above and an optional footer below. Changing the items,
 * templates, sizes or the start index rebuilds or re-renders a row of slot hosts inside a clipped
 * viewport. Moves to a new start index either render at once or slide that row sideways, with
 * temporary extra hosts added before the slide and trimmed after it. Tapping an item, or setting
 * SelectedItem, picks a new start index from the selection behavior. After a render or a slide,
 * the item in the slot that behavior targets is written back as SelectedItem. A shared flag stops
 * that write from starting another move, and a counter lets a slide still running drop its result
 * once the items have been replaced.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Zendavia.Utilities.Observables;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls;

public class SlidingCarouselView : ContentView
{
    /// What direction you want the carousel to move when you pick an item.
    /// This does NOT alter the item’s position afterwards; it only adjusts StartIndex.
    public enum OnSelectionOption
    {
        None,
        MoveToLeft,   // selected at leftmost slot
        MoveToCenter, // selected at center slot (VisibleCount/2)
        MoveToRight   // selected at rightmost slot
    }

    #region BindableProperties

    /// <summary>
    /// Assigning a new source reloads the items, resets the start index to 0 and cancels any slide
    /// in progress.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SlidingCarouselView),
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnItemsSourceChanged(o, n));

    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }


    /// <summary>
    /// Changing the template clears every slot host, so each visible item gets a new view on the
    /// next render.
    /// </summary>
    public static readonly BindableProperty ItemTemplateProperty =
        BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SlidingCarouselView),
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildSlotsAndRender());

    public DataTemplate ItemTemplate
    {
        get => (DataTemplate)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }


    /// <summary>Selects the DataTemplate for each item.</summary>
    public static readonly BindableProperty ItemTemplateSelectorProperty =
        BindableProperty.Create(nameof(ItemTemplateSelector), typeof(DataTemplateSelector), typeof(SlidingCarouselView),
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildSlotsAndRender());

    public DataTemplateSelector ItemTemplateSelector
    {
        get => (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty);
        set => SetValue(ItemTemplateSelectorProperty, value);
    }


    /// <summary>
    /// Required. Number of visible item slots (minimum 1). If AllowRepeats is false and item count &lt; VisibleCount,
    /// the viewport will contain placeholders for missing slots..
    /// </summary>
    public static readonly BindableProperty VisibleCountProperty =
        BindableProperty.Create(nameof(VisibleCount), typeof(int), typeof(SlidingCarouselView), 5,
            validateValue: (b, v) => (int)v > 0,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnLayoutChanged());

    public int VisibleCount
    {
        get => (int)GetValue(VisibleCountProperty);
        set => SetValue(VisibleCountProperty, value);
    }

    /// <summary>
    /// Index of the first visible item (left slot). Settable by code. Clamped to valid range.
    /// </summary>
    public static readonly BindableProperty StartIndexProperty =
        BindableProperty.Create(nameof(StartIndex), typeof(int), typeof(SlidingCarouselView), 0,
            BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnStartIndexChanged());

    public int StartIndex
    {
        get => (int)GetValue(StartIndexProperty);
        set => SetValue(StartIndexProperty, value);
    }

    /// <summary>
    /// If true and item count is smaller than VisibleCount, the underlying data repeats.
    /// </summary>
    public static readonly BindableProperty AllowRepeatsProperty =
        BindableProperty.Create(nameof(AllowRepeats), typeof(bool), typeof(SlidingCarouselView), true,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).Render());

    public bool AllowRepeats
    {
        get => (bool)GetValue(AllowRepeatsProperty);
        set => SetValue(AllowRepeatsProperty, value);
    }

    /// <summary>
    /// If false and item count &lt; VisibleCount, the viewport shrinks to fit.
    /// If true, placeholders appear for missing slots.
    /// </summary>
    public static readonly BindableProperty ForceWidthProperty =
        BindableProperty.Create(nameof(ForceWidth), typeof(bool), typeof(SlidingCarouselView), false,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).Render());

    public bool ForceWidth
    {
        get => (bool)GetValue(ForceWidthProperty);
        set => SetValue(ForceWidthProperty, value);
    }

    /// <summary>
    /// Selection behavior relative to current positions. This does not move the tapped item itself.
    /// </summary>
    public static readonly BindableProperty OnSelectBehaviorProperty =
        BindableProperty.Create(nameof(OnSelectBehavior), typeof(OnSelectionOption), typeof(SlidingCarouselView), OnSelectionOption.None,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).Render());

    public OnSelectionOption OnSelectBehavior
    {
        get => (OnSelectionOption)GetValue(OnSelectBehaviorProperty);
        set => SetValue(OnSelectBehaviorProperty, value);
    }

    public enum NavStep
    {
        Page,   // moves by VisibleCount (jump left/right by one page)
        Single  // moves by 1 item (left/right by one item)
    }

    /// <summary>
    /// Changing the mode rebuilds the header, so the button commands are wired again and read the
    /// new mode when clicked.
    /// </summary>
    public static readonly BindableProperty NavStepModeProperty =
        BindableProperty.Create(nameof(NavStepMode), typeof(NavStep), typeof(SlidingCarouselView), NavStep.Page,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildHeader());

    public NavStep NavStepMode
    {
        get => (NavStep)GetValue(NavStepModeProperty);
        set => SetValue(NavStepModeProperty, value);
    }

    /// <summary>
    /// Setting this from outside moves the row so that the item lands in the slot chosen by
    /// OnSelectBehavior; it has no effect when the value is not in the item list.
    /// </summary>
    public static readonly BindableProperty SelectedItemProperty =
        BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SlidingCarouselView), null,
            BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnSelectedItemChanged(o, n));

    public object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    /// <summary>
    /// Changes to item width, height or spacing resize the viewport, the header and the footer
    /// through OnLayoutChanged.
    /// </summary>
    public static readonly BindableProperty ItemWidthProperty =
        BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(SlidingCarouselView), 160d,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnLayoutChanged());

    public double ItemWidth
    {
        get => (double)GetValue(ItemWidthProperty);
        set => SetValue(ItemWidthProperty, value);
    }

    public static readonly BindableProperty ItemHeightProperty =
        BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(SlidingCarouselView), 160d,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnLayoutChanged());

    public double ItemHeight
    {
        get => (double)GetValue(ItemHeightProperty);
        set => SetValue(ItemHeightProperty, value);
    }

    public static readonly BindableProperty ItemSpacingProperty =
        BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(SlidingCarouselView), 8d,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).OnLayoutChanged());

    public double ItemSpacing
    {
        get => (double)GetValue(ItemSpacingProperty);
        set => SetValue(ItemSpacingProperty, value);
    }

    public static readonly BindableProperty LeftHeaderTemplateProperty =
        BindableProperty.Create(nameof(LeftHeaderTemplate), typeof(DataTemplate), typeof(SlidingCarouselView),
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildHeader());

    public DataTemplate LeftHeaderTemplate
    {
        get => (DataTemplate)GetValue(LeftHeaderTemplateProperty);
        set => SetValue(LeftHeaderTemplateProperty, value);
    }

    public static readonly BindableProperty ShowNavButtonsProperty =
        BindableProperty.Create(nameof(ShowNavButtons), typeof(bool), typeof(SlidingCarouselView), true,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildHeader());

    public bool ShowNavButtons
    {
        get => (bool)GetValue(ShowNavButtonsProperty);
        set => SetValue(ShowNavButtonsProperty, value);
    }

    /// <summary>
    /// The default template builds SlidingCarouselNavButtons; WireNavButtons looks inside whatever
    /// this template builds for buttons named LeftButton and RightButton.
    /// </summary>
    public static readonly BindableProperty NavButtonsTemplateProperty =
        BindableProperty.Create(
            nameof(NavButtonsTemplate),
            typeof(DataTemplate),
            typeof(SlidingCarouselView),
            new DataTemplate(() => new SlidingCarouselNavButtons()),
            BindingMode.OneWay,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildHeader());

    public DataTemplate NavButtonsTemplate
    {
        get => (DataTemplate)GetValue(NavButtonsTemplateProperty);
        set => SetValue(NavButtonsTemplateProperty, value);
    }

    public static readonly BindableProperty NavButtonsMarginProperty =
        BindableProperty.Create(
            nameof(NavButtonsMargin),
            typeof(Thickness),
            typeof(SlidingCarouselView),
            new Thickness(0, 0, 7, 0),
            BindingMode.OneWay,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildHeader());

    public Thickness NavButtonsMargin
    {
        get => (Thickness)GetValue(NavButtonsMarginProperty);
        set => SetValue(NavButtonsMarginProperty, value);
    }

    /// <summary>
    /// Changing a button dimension replaces NavButtonsTemplate with a new one that carries both
    /// sizes, and that replacement rebuilds the header.
    /// </summary>
    public static readonly BindableProperty ButtonWidthProperty =
        BindableProperty.Create(nameof(ButtonWidth), typeof(int), typeof(SlidingCarouselView), 25,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).UpdateNavButtonsTemplate());

    public int ButtonWidth
    {
        get => (int)GetValue(ButtonWidthProperty);
        set => SetValue(ButtonWidthProperty, value);
    }


    public static readonly BindableProperty ButtonHeightProperty =
        BindableProperty.Create(nameof(ButtonHeight), typeof(int), typeof(SlidingCarouselView), 25,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).UpdateNavButtonsTemplate());

    public int ButtonHeight
    {
        get => (int)GetValue(ButtonHeightProperty);
        set => SetValue(ButtonHeightProperty, value);
    }

    public static readonly BindableProperty FooterTemplateProperty =
        BindableProperty.Create(
            nameof(FooterTemplate),
            typeof(DataTemplate),
            typeof(SlidingCarouselView),
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildFooter());

    public DataTemplate FooterTemplate
    {
        get => (DataTemplate)GetValue(FooterTemplateProperty);
        set => SetValue(FooterTemplateProperty, value);
    }

    public static readonly BindableProperty ShowFooterProperty =
        BindableProperty.Create(
            nameof(ShowFooter),
            typeof(bool),
            typeof(SlidingCarouselView),
            false,
            propertyChanged: (b, o, n) => ((SlidingCarouselView)b).RebuildFooter());

    public bool ShowFooter
    {
        get => (bool)GetValue(ShowFooterProperty);
        set => SetValue(ShowFooterProperty, value);
    }

    /// When true, this control renders only the header (left + right) and never renders any slides.
    public static readonly BindableProperty HeaderOnlyProperty =
        BindableProperty.Create(
            nameof(HeaderOnly),
            typeof(bool),
            typeof(SlidingCarouselView),
            false);

    public bool HeaderOnly
    {
        get => (bool)GetValue(HeaderOnlyProperty);
        set => SetValue(HeaderOnlyProperty, value);
    }

    #endregion

    #region Animation settings

    /// <summary>
    /// When false, a start index change renders the new position at once with no slide.
    /// </summary>
    public bool AnimateTransitions { get; set; } = true;

    /// <summary>
    /// Slide length in milliseconds, used for each TranslateToAsync call, whatever the number of
    /// steps.
    /// </summary>
    public uint SlideDuration { get; set; } = 400;

    public Easing SlideEasing { get; set; } = Easing.CubicOut;

    #endregion

    #region Internals

    /// <summary>
    /// Holds the header, viewport and footer as stacked grid rows.
    /// </summary>
    readonly Grid _outer;

    readonly Grid _headerGrid;
    readonly Grid _footerGrid;

    readonly ContentView _headerLeftHost;
    readonly ContentView _headerRightHost;
    readonly ContentView _footerHost;

    /// <summary>
    /// Clips the strip, so hosts added past either edge for a slide stay hidden until they are
    /// moved into view.
    /// </summary>
    readonly Grid _viewport;
    /// <summary>
    /// The row of slot hosts; its children are ContentViews that Render and the slide code fill,
    /// add and remove.
    /// </summary>
    readonly HorizontalStackLayout _strip;

    /// <summary>
    /// Held so the previous source's change subscription can be disposed when ItemsSource is
    /// replaced.
    /// </summary>
    WeakCollectionChangedSubscription<SlidingCarouselView>? _itemsSubscription;

    /// <summary>
    /// A snapshot of ItemsSource; every index in this class refers to this list, not to the source.
    /// </summary>
    readonly System.Collections.Generic.List<object?> _items = new();

    /// <summary>
    /// Set around writes to SelectedItem that come from this class, so OnSelectedItemChanged does
    /// not compute another start index from them.
    /// </summary>
    bool _suppressSelectedReaction;
    /// <summary>
    /// True while a slide runs; new targets that arrive meanwhile are stored in
    /// _pendingTargetStartIndex, and only the latest one is kept.
    /// </summary>
    bool _isAnimating;

    /// <summary>
    /// The start index the strip actually shows; it catches up with StartIndex once a slide ends.
    /// </summary>
    int _renderStartIndex;
    /// <summary>
    /// Target queued during a slide and run after it; a later queued target overwrites an earlier
    /// one.
    /// </summary>
    int? _pendingTargetStartIndex;
    /// <summary>
    /// Set by Next, Previous and the page methods just before assigning StartIndex, then read and
    /// cleared once by OnStartIndexChanged; it only decides ties in ComputeSteps.
    /// </summary>
    int? _forcedDirection;

    /// <summary>
    /// Incremented on each ItemsSource replacement; an awaited slide compares it before and after
    /// so that it stops touching the strip when the items changed underneath it.
    /// </summary>
    int _itemsGeneration;

    #endregion


    public SlidingCarouselView()
    {
        // One auto row for a header-only control; otherwise three auto rows for header, viewport
        // and footer.
        if (HeaderOnly)
        {
            _outer = new Grid
            {
                RowDefinitions = { new RowDefinition(GridLength.Auto) }
            };
        }
        else
        {
            _outer = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };
        }

        _headerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            }
        };

        _headerLeftHost = new ContentView
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Start
        };

        _headerRightHost = new ContentView
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Start
        };

        _headerGrid.Add(_headerLeftHost);
        Grid.SetColumn(_headerLeftHost, 0);

        _headerGrid.Add(_headerRightHost);
        Grid.SetColumn(_headerRightHost, 1);

        _outer.Add(_headerGrid);
        Grid.SetRow(_headerGrid, 0);

        // The spacing of 8 matches the default ItemSpacing; OnLayoutChanged sets it from the
        // property.
        _strip = new HorizontalStackLayout
        {
            Spacing = 8,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };

        _viewport = new Grid
        {
            IsClippedToBounds = true,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };

        _footerGrid = new Grid();

        _footerHost = new ContentView
        {
            HorizontalOptions = LayoutOptions.Center
        };

        if (!HeaderOnly)
        {
            _viewport.Children.Add(_strip);
            _outer.Add(_viewport);
            Grid.SetRow(_viewport, 1);

            _footerGrid.Add(_footerHost);
            Grid.SetColumn(_footerHost, 0);
            _outer.Add(_footerGrid);
            Grid.SetRow(_footerGrid, 2);
        }

        // Content is set before the rebuild calls so that the header, footer and slot hosts they
        // fill are already part of this view.
        Content = _outer;

        RebuildHeader();
        RebuildFooter();

        RebuildSlotsAndRender();
    }

    void UpdateNavButtonsTemplate()
    {
        // Assigning the property raises its change callback, which rebuilds the header with
        // buttons of the new size.
        NavButtonsTemplate = new DataTemplate(() => new SlidingCarouselNavButtons()
        {
            ButtonWidth = ButtonWidth,
            ButtonHeight = ButtonHeight
        });
    }

    /// <summary>
    /// Without repeats and without ForceWidth, a short list shrinks the viewport: with VisibleCount
    /// 5 and 3 items this returns 3. Only GetViewportWidth reads it; the strip still holds
    /// VisibleCount hosts.
    /// </summary>
    int EffectiveVisibleCount
    {
        get
        {
            if (_items.Count == 0)
                return VisibleCount;

            if (AllowRepeats)
                return VisibleCount;

            if (!ForceWidth)
                return Math.Min(VisibleCount, _items.Count);

            return VisibleCount;
        }
    }

    double ViewportHeight => ItemHeight;

    /// <summary>
    /// One slide step is one slot plus one gap: with the defaults 160 + 8 = 168.
    /// </summary>
    double StepWidth => ItemWidth + ItemSpacing;

    #region Public API (optional)

    /// <summary>
    /// Each navigation method sets the tie-breaking direction first, then assigns a normalized
    /// StartIndex; the property callback starts the move. With an empty list nothing happens.
    /// </summary>
    public void Next()
    {
        if (_items.Count == 0)
            return;

        _forcedDirection = 1;
        // Without repeats the start clamps to the last item, so repeated Next calls stop once the
        // last item reaches the left slot, with placeholders after it.
        StartIndex = NormalizeStartIndex(StartIndex + 1);
    }

    public void Previous()
    {
        if (_items.Count == 0)
            return;

        _forcedDirection = -1;
        StartIndex = NormalizeStartIndex(StartIndex - 1);
    }

    public void NextPage()
    {
        if (_items.Count == 0)
            return;

        _forcedDirection = 1;
        // Moves by VisibleCount, not by the effective count; with repeats the start wraps, for
        // example 7 items, start 4, VisibleCount 5 gives 9 % 7 = 2.
        StartIndex = NormalizeStartIndex(StartIndex + VisibleCount);
    }

    public void PreviousPage()
    {
        if (_items.Count == 0)
            return;

        _forcedDirection = -1;
        StartIndex = NormalizeStartIndex(StartIndex - VisibleCount);
    }

    #endregion

    #region Virtuals (still Xamarin.Forms-like)

    /// <summary>
    /// Per-slot size hook; Render, the slide hosts and GetViewportWidth all ask it, so an override
    /// changes both slot size and viewport width.
    /// </summary>
    protected virtual (double width, double height) GetSlotSize(int slotIndex, object? item)
    {
        return (ItemWidth, ItemHeight);
    }

    /// <summary>
    /// Views returned here get the slot's size and item set as BindingContext by the caller.
    /// </summary>
    protected virtual View? BuildSlotContent(int slotIndex, object? item)
    {
        return CreateItemView(item);
    }

    /// <summary>
    /// Without ForceWidth an empty slot gets no content and its host is hidden, so only filled
    /// slots take space.
    /// </summary>
    protected virtual View? BuildPlaceholderContent(int slotIndex)
    {
        if (!ForceWidth)
            return null;

        return CreatePlaceholder();
    }

    #endregion

    /// <summary>
    /// Sums each slot's width plus the gaps between them: 5 slots of 160 with spacing 8 gives 800 +
    /// 4 × 8 = 832.
    /// </summary>
    protected virtual double GetViewportWidth()
    {
        double width = 0;
        for (int i = 0; i < EffectiveVisibleCount; i++)
        {
            width += GetSlotSize(i, GetItemForSlotPreview(i)).width;
        }

        width += Math.Max(0, (EffectiveVisibleCount - 1)) * ItemSpacing;
        return width;
    }

    /// <summary>
    /// Gives the item that the current render start puts in a slot, so width overrides can size by
    /// item; slots past the end of a non-repeating list get null.
    /// </summary>
    object? GetItemForSlotPreview(int slot)
    {
        if (_items.Count == 0)
            return null;

        int start = NormalizeStartIndex(_renderStartIndex);
        int itemIndex = ComputeItemIndexForSlot(start, slot, _items.Count);
        if (itemIndex < 0 || itemIndex >= _items.Count)
            return null;
        return _items[itemIndex];
    }

    protected int PrimarySlotOffset => GetPrimarySlotOffset();

    #region Slot management and rendering

    /// <summary>
    /// Replaces every slot host with a fresh, empty one, so Render builds all content anew instead
    /// of reusing views bound to the old template.
    /// </summary>
    protected void RebuildSlotsAndRender()
    {
        if (HeaderOnly)
            return;

        _strip.Children.Clear();

        for (int i = 0; i < Math.Max(1, VisibleCount); i++)
        {
            _strip.Children.Add(new ContentView { WidthRequest = ItemWidth, HeightRequest = ItemHeight });
        }

        Render();
    }

    /// <summary>
    /// Fills each slot host from _renderStartIndex, reusing a host's view when it already shows the
    /// same item at the same size and building a new one otherwise.
    /// </summary>
    protected void Render()
    {
        if (HeaderOnly)
            return;

        int count = _items.Count;

        // Brings the host count to VisibleCount first, since a slide or a VisibleCount change can
        // leave a different number.
        while (_strip.Children.Count < VisibleCount)
        {
            _strip.Children.Add(new ContentView());
        }

        while (_strip.Children.Count > VisibleCount)
        {
            _strip.Children.RemoveAt(_strip.Children.Count - 1);
        }

        // With no items every host is cleared and shown only when ForceWidth keeps the empty
        // width.
        if (count == 0)
        {
            for (int slot = 0; slot < _strip.Children.Count; slot++)
            {
                var host = (ContentView)_strip.Children[slot];
                var (slotWidth, slotHeight) = GetSlotSize(slot, null);

                host.WidthRequest = slotWidth;
                host.HeightRequest = slotHeight;
                host.BindingContext = null;
                host.Content = null;
                host.IsVisible = ForceWidth;
            }
            return;
        }

        int start = NormalizeStartIndex(_renderStartIndex);

        for (int slot = 0; slot < VisibleCount; slot++)
        {
            var host = (ContentView)_strip.Children[slot];

            // Slots with no item, such as slots past the end of a non-repeating list, get
            // placeholder content instead.
            int itemIndex = ComputeItemIndexForSlot(start, slot, count);
            if (itemIndex < 0 || itemIndex >= count)
            {
                var (slotWidth, slotHeight) = GetSlotSize(slot, null);

                host.WidthRequest = slotWidth;
                host.HeightRequest = slotHeight;
                host.BindingContext = null;
                host.IsVisible = ForceWidth;

                var placeholder = BuildPlaceholderContent(slot);
                if (placeholder != null)
                {
                    placeholder.WidthRequest = slotWidth;
                    placeholder.HeightRequest = slotHeight;
                    placeholder.BindingContext = null;
                }
                // Only reassigns when the content differs, so an unchanged host is not set again.
                if (!ReferenceEquals(host.Content, placeholder))
                {
                    host.Content = placeholder;
                }

                continue;
            }

            var item = _items[itemIndex];
            var (w, h) = GetSlotSize(slot, item);

            host.IsVisible = true;
            host.BindingContext = item;
            host.WidthRequest = w;
            host.HeightRequest = h;

            var existing = host.Content;
            // A new view is built when the host has none, shows another object (checked by
            // reference), or has another size.
            if (existing is null
                || !ReferenceEquals(existing.BindingContext, item)
                || existing.WidthRequest != w
                || existing.HeightRequest != h)
            {
                var content = BuildSlotContent(slot, item);
                if (content != null)
                {
                    content.BindingContext = item;
                    content.WidthRequest = w;
                    content.HeightRequest = h;
                }

                host.Content = content;
            }
            else
            {
                var content = host.Content;
                if (content != null)
                {
                    content.WidthRequest = w;
                    content.HeightRequest = h;
                }
            }
        }

        // Writes the normalized start back when StartIndex was out of range; this raises the
        // StartIndex callback again, which normally finds no distance to travel.
        if (StartIndex != start)
        {
            SetValue(StartIndexProperty, start);
        }

        // Keeps SelectedItem on the item in the slot the selection behavior targets.
        UpdateSelectedItemFromViewport();
    }

    View CreatePlaceholder()
    {
        return new ContentView
        {
            WidthRequest = ItemWidth,
            HeightRequest = ItemHeight,
            InputTransparent = true,
            IsEnabled = false,
            Opacity = 0,
            BackgroundColor = Colors.Transparent
        };
    }

    /// <summary>
    /// With repeats the index wraps: start 5, slot 3, 7 items gives 8 % 7 = 1, and the negative
    /// remainder is moved into range. Without repeats, 8 is past the end and -1 marks an empty
    /// slot.
    /// </summary>
    int ComputeItemIndexForSlot(int start, int slotOffset, int count)
    {
        if (AllowRepeats)
        {
            int mod = (start + slotOffset) % count;
            if (mod < 0)
                mod += count;
            return mod;
        }

        int idx = start + slotOffset;
        if (idx < 0 || idx >= count)
            return -1;
        return idx;
    }

    /// <summary>
    /// Repeats wrap any value into 0..count-1 (with 7 items, -2 becomes 5); otherwise values clamp
    /// to 0..count-1, so the last item may be the left slot. An empty list always gives 0.
    /// </summary>
    int NormalizeStartIndex(int value)
    {
        int count = _items.Count;
        if (count == 0)
            return 0;

        if (AllowRepeats)
        {
            int mod = value % count;
            if (mod < 0)
                mod += count;
            return mod;
        }

        int maxStart = Math.Max(0, count - 1);
        return Math.Clamp(value, 0, maxStart);
    }

    #endregion

    #region Item creation and item interactions

    /// <summary>
    /// The selector is asked per item and its template's content is cast to View, so templates must
    /// produce a View; with neither template a Label shows the item's ToString text.
    /// </summary>
    protected virtual View CreateItemView(object? item)
    {
        View view;

        if (ItemTemplateSelector != null)
        {
            var selectedTemplate = ItemTemplateSelector.SelectTemplate(item, this);
            view = (View)selectedTemplate.CreateContent();
        }
        else if (ItemTemplate != null)
        {
            view = (View)ItemTemplate.CreateContent();
        }
        else
        {
            view = new Label { Text = item?.ToString() };
        }

        view.BindingContext = item;

        view.WidthRequest = ItemWidth;
        view.HeightRequest = ItemHeight;

        // A tap handler is only attached when a selection behavior is set when the view is built;
        // changing the behavior later re-renders but does not rebuild views already shown.
        if (OnSelectBehavior != OnSelectionOption.None)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (_, __) =>
            {
                // The handler reads the view's BindingContext at tap time rather than the item it
                // was built for; IndexOf returns the first equal entry, so duplicates resolve to
                // their first position.
                var bound = view.BindingContext;
                if (bound is null)
                    return;

                int index = _items.IndexOf(bound);
                if (index >= 0)
                    OnItemTapped(index);
            };
            view.GestureRecognizers.Add(tap);
        }

        return view;
    }

    /// <summary>
    /// Sets SelectedItem with the reaction suppressed and then moves the start itself, so the move
    /// happens once and not also from OnSelectedItemChanged.
    /// </summary>
    void OnItemTapped(int itemIndex)
    {
        if (_items.Count == 0)
            return;

        if (OnSelectBehavior == OnSelectionOption.None)
            return;

        var item = _items[itemIndex];

        _suppressSelectedReaction = true;
        try
        {
            SelectedItem = item;
        }
        finally
        {
            _suppressSelectedReaction = false;
        }

        int newStart = StartIndexForSelection(itemIndex);
        StartIndex = NormalizeStartIndex(newStart);
    }

    /// <summary>
    /// Places the selected item in the slot the behavior names: with VisibleCount 5 and item 7,
    /// center gives 7 - 2 = 5 and right gives 7 - 4 = 3. The caller normalizes, so without repeats
    /// item 1 with center gives -1, clamped to 0.
    /// </summary>
    int StartIndexForSelection(int selectedIndex)
    {
        // StartIndex is the index of the first visible item (left slot).
        // We only move StartIndex; we never alter item positions after the slide.
        return OnSelectBehavior switch
        {
            OnSelectionOption.MoveToLeft => selectedIndex, // selected becomes the left-most visible item
            OnSelectionOption.MoveToCenter => selectedIndex - (VisibleCount / 2), // selected becomes center-most (for VisibleCount=3..5, this is the middle slot)
            OnSelectionOption.MoveToRight => selectedIndex - (VisibleCount - 1), // selected becomes right-most visible item
            _ => StartIndex
        };
    }

    /// <summary>
    /// Runs for values set outside this class; writes made by the class itself are skipped by the
    /// suppress flag.
    /// </summary>
    async void OnSelectedItemChanged(object? oldValue, object? newValue)
    {
        if (_suppressSelectedReaction)
            return;

        if (newValue is null || _items.Count == 0)
            return;

        int index = _items.IndexOf(newValue);
        if (index < 0)
            return;

        int newStart = StartIndexForSelection(index);
        StartIndex = NormalizeStartIndex(newStart);
    }

    #endregion

    #region Data changes

    /// <summary>
    /// Copies the new source into _items and subscribes to its change notifications when it raises
    /// them; a null source leaves the list empty.
    /// </summary>
    void OnItemsSourceChanged(object? oldValue, object? newValue)
    {
        _itemsSubscription?.Dispose();
        _itemsSubscription = null;

        _items.Clear();

        if (newValue is IEnumerable enumerable)
        {
            foreach (var i in enumerable)
                _items.Add(i);
        }

        if (newValue is INotifyCollectionChanged incc)
        {
            _itemsSubscription = new WeakCollectionChangedSubscription<SlidingCarouselView>(
                incc,
                this,
                static (view, sender, e) => view.OnCollectionChanged(sender, e));
        }

        // Bumping the counter makes any awaited slide abandon its cleanup; the strip is then reset
        // here directly, including _isAnimating, so the next move can start.
        _itemsGeneration++;
        _strip.CancelAnimations();
        _strip.TranslationX = 0;
        _isAnimating = false;
        _pendingTargetStartIndex = null;
        _forcedDirection = null;

        // The render start is reset first, so the StartIndex callback it raises finds an empty or
        // zero-distance move.
        _renderStartIndex = 0;
        StartIndex = 0;

        RebuildHeader();
        Render();
        UpdateSelectedItemFromViewport();
        RebuildFooter();
    }

    /// <summary>
    /// The event arguments are not read; the whole source is copied again on every change
    /// notification.
    /// </summary>
    void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        _items.Clear();

        var enumerable = ItemsSource;
        if (enumerable is not null)
        {
            foreach (var i in enumerable)
                _items.Add(i);
        }

        // Normalizing keeps the start in range after removals; when the value changes, the
        // property callback moves the row.
        StartIndex = NormalizeStartIndex(StartIndex);

        // The header is rebuilt because the nav buttons appear only while there are more items
        // than VisibleCount.
        RebuildHeader();

        // A selected item that has left the list is cleared without triggering a move.
        if (SelectedItem is not null && !_items.Contains(SelectedItem))
        {
            _suppressSelectedReaction = true;
            try
            {
                SelectedItem = default;
            }
            finally
            {
                _suppressSelectedReaction = false;
            }
        }

        Render();
    }

    #endregion

    #region Layout and template updates

    /// <summary>
    /// In header-only mode the outer grid is left with just the header, sized from the button
    /// dimensions: with 25 × 25 buttons it is 50 wide and 40 tall.
    /// </summary>
    protected void OnLayoutChanged()
    {
        if (HeaderOnly)
        {
            _outer.Children.Clear();

            _outer.WidthRequest = ButtonWidth * 2;
            _outer.HeightRequest = ButtonHeight + 15;

            _headerGrid.WidthRequest = ButtonWidth * 2;
            _headerGrid.HeightRequest = ButtonHeight + 10;

            _outer.Children.Add(_headerGrid);
            return;
        }

        _strip.Spacing = ItemSpacing;

        // The same width is applied to the control, header, footer, viewport and strip so they
        // line up.
        var width = GetViewportWidth();

        WidthRequest = width;
        _outer.WidthRequest = width;
        _headerGrid.WidthRequest = width;
        _footerGrid.WidthRequest = width;

        // Height is not fixed, so the control grows with the header and footer content.
        this.ClearValue(HeightRequestProperty);

        _strip.WidthRequest = width;
        _strip.HeightRequest = ViewportHeight;

        _viewport.WidthRequest = width;
        _viewport.HeightRequest = ViewportHeight;

        Render();
    }

    /// <summary>
    /// The left header and nav buttons are built anew on each call; the left view takes the
    /// control's BindingContext as it is at this moment.
    /// </summary>
    void RebuildHeader()
    {
        if (LeftHeaderTemplate != null)
        {
            var leftView = LeftHeaderTemplate.CreateContent() as View;
            if (leftView != null)
            {
                leftView.BindingContext = BindingContext;
            }

            _headerLeftHost.Content = leftView;
        }
        else
        {
            _headerLeftHost.Content = null;
        }

        _headerRightHost.Margin = NavButtonsMargin;

        bool canNavigate = _items.Count > 0;
        // The test uses VisibleCount, not the effective count, so no buttons appear when every
        // item already fits.
        bool hasMoreThanVisible = _items.Count > VisibleCount;

        // An empty Grid fills the right host when buttons are hidden.
        if (!ShowNavButtons || !canNavigate || !hasMoreThanVisible)
        {
            _headerRightHost.Content = new Grid();
            return;
        }

        var content = NavButtonsTemplate.CreateContent() as View;
        if (content != null)
        {
            _headerRightHost.Content = content;
            WireNavButtons(content);
        }
    }

    void RebuildFooter()
    {
        if (HeaderOnly)
            return;

        // The footer is built only when both ShowFooter is true and a template exists; a template
        // that gives no View leaves the previous footer in place.
        if (ShowFooter && FooterTemplate != null)
        {
            var content = FooterTemplate.CreateContent() as View;
            if (content == null)
                return;

            content.BindingContext = BindingContext;
            _footerHost.Content = content;
        }
        else
        {
            _footerHost.Content = null;
        }
    }

    /// <summary>
    /// Looks up the buttons by name inside the template's content; a template without those names
    /// gets no commands.
    /// </summary>
    void WireNavButtons(View root)
    {
        if (root == null)
            return;

        var left = root.FindByName<ContentButton>("LeftButton");
        var right = root.FindByName<ContentButton>("RightButton");

        if (left != null)
        {
            left.Command = new Command(() =>
            {
                if (NavStepMode == NavStep.Single)
                    Previous();
                else
                    PreviousPage();
            });
        }

        if (right != null)
        {
            right.Command = new Command(() =>
            {
                if (NavStepMode == NavStep.Single)
                    Next();
                else
                    NextPage();
            });
        }
    }

    #endregion

    #region Animation and viewport mechanics

    /// <summary>
    /// Runs for every StartIndex change, including writes from Render and from navigation.
    /// </summary>
    void OnStartIndexChanged()
    {
        if (_items.Count == 0)
        {
            _renderStartIndex = 0;
            Render();
            return;
        }

        int target = NormalizeStartIndex(StartIndex);

        if (!AnimateTransitions)
        {
            _renderStartIndex = target;
            Render();
            UpdateSelectedItemFromViewport();
            return;
        }

        // The direction hint is taken and cleared here so it applies to this one move only.
        int? forcedDirection = _forcedDirection;
        _forcedDirection = null;

        // The task is not awaited; slides run on their own and queue further targets through
        // _pendingTargetStartIndex.
        _ = AnimateToStartIndexAsync(target, forcedDirection);
    }

    /// <summary>
    /// Runs one slide at a time: while one runs, the newest target is stored and started once the
    /// current slide ends, without a direction hint.
    /// </summary>
    async Task AnimateToStartIndexAsync(int target, int? forcedDirection)
    {
        if (_items.Count == 0)
        {
            _renderStartIndex = 0;
            Render();
            return;
        }

        target = NormalizeStartIndex(target);

        if (_isAnimating)
        {
            _pendingTargetStartIndex = target;
            return;
        }

        // The generation is captured before awaiting, so the code after the await knows whether
        // the items were replaced meanwhile.
        int generation = _itemsGeneration;
        _isAnimating = true;
        try
        {
            _renderStartIndex = NormalizeStartIndex(_renderStartIndex);

            int steps = ComputeSteps(_renderStartIndex, target, forcedDirection);
            if (steps == 0)
            {
                Render();
                return;
            }

            await SlideByStepsAsync(steps);

            // After a replacement the ItemsSource handler has already reset and re-rendered the
            // strip, so nothing more is done here.
            if (generation != _itemsGeneration)
                return;

            Render();
            UpdateSelectedItemFromViewport();
        }
        finally
        {
            // The flag and the queue are only touched for the same generation, since the
            // ItemsSource handler resets both itself.
            if (generation == _itemsGeneration)
            {
                _isAnimating = false;
                if (_pendingTargetStartIndex is int next)
                {
                    _pendingTargetStartIndex = null;
                    await AnimateToStartIndexAsync(next, null);
                }
            }
        }
    }

    /// <summary>
    /// Without repeats the signed distance is returned as is. With repeats the shorter way round is
    /// chosen: from 8 to 1 with 10 items gives forward 3 and backward -7, so 3. Ties go forward
    /// unless a direction hint is given.
    /// </summary>
    int ComputeSteps(int from, int to, int? forcedDirection)
    {
        int count = _items.Count;
        if (count == 0)
            return 0;

        if (!AllowRepeats)
        {
            return to - from;
        }

        // Adding count before the modulo keeps the result non-negative; with 7 items and 5 slots,
        // NextPage from 0 targets 5, giving forward 5 and backward -2, so the slide goes 2 steps
        // backward.
        int forward = (to - from + count) % count;
        int backward = forward - count;
        int stepsForward = forward;
        int stepsBackward = Math.Abs(backward);

        if (stepsBackward == stepsForward && forcedDirection != null)
        {
            return forcedDirection.Value > 0 ? forward : backward;
        }

        return stepsBackward >= stepsForward ? forward : backward;
    }

    /// <summary>
    /// Adds hosts for the incoming items beyond one edge of the strip, slides by whole steps, then
    /// removes as many from the other edge and updates _renderStartIndex.
    /// </summary>
    async Task SlideByStepsAsync(int steps)
    {
        if (_items.Count == 0 || steps == 0)
            return;

        int generation = _itemsGeneration;

        int direction = steps > 0 ? 1 : -1;
        int n = Math.Abs(steps);

        // Without repeats the step count is trimmed to stay in range: with 10 items, render start
        // 8 and 3 steps forward, n becomes 9 - 8 = 1; going back 3 from start 1 gives n = 1.
        if (!AllowRepeats)
        {
            if (direction > 0 && _renderStartIndex + n >= _items.Count && !ForceWidth)
                n = Math.Max(0, (_items.Count - 1) - _renderStartIndex);

            if (direction < 0 && _renderStartIndex - n < 0)
                n = _renderStartIndex;

            if (n == 0)
                return;
        }

        if (direction > 0)
        {
            for (int i = 0; i < n; i++)
            {
                // Forward: hosts for the items just past the right slot are appended, start 2 with
                // 5 slots and 2 steps gives items 7 and 8, wrapped when repeating.
                int itemIndex = AllowRepeats
                    ? NormalizeStartIndex(_renderStartIndex + VisibleCount + i)
                    : (_renderStartIndex + VisibleCount + i);

                _strip.Children.Add(CreateSlotHostForIndex(VisibleCount + 1, itemIndex));
            }

            // Two steps at the default 168 each move the strip 336 to the left.
            double deltaX = n * StepWidth;

            await _strip.TranslateToAsync(-deltaX, 0, SlideDuration, SlideEasing);

            if (generation != _itemsGeneration)
                return;

            // Removing the items that slid out and resetting the translation together leave the
            // new items in the same on-screen place.
            for (int i = 0; i < n; i++)
            {
                _strip.Children.RemoveAt(0);
            }

            _strip.TranslationX = 0;
            _renderStartIndex = NormalizeStartIndex(_renderStartIndex + n);

            // The trims that follow bring the host count back to VisibleCount whatever the slide
            // left.
            while (_strip.Children.Count > VisibleCount)
            {
                _strip.Children.RemoveAt(_strip.Children.Count - 1);
            }

            while (_strip.Children.Count < VisibleCount)
            {
                _strip.Children.Add(CreateSlotHostForIndex(_strip.Children.Count, -1));
            }

            return;
        }

        // Backward: hosts are inserted at the front in item order, so with n 2 index 0 gets start
        // - 2 and index 1 gets start - 1.
        for (int i = 0; i < n; i++)
        {
            int delta = n - i;

            int itemIndex = AllowRepeats
                ? NormalizeStartIndex(_renderStartIndex - delta)
                : (_renderStartIndex - delta);

            _strip.Children.Insert(i, CreateSlotHostForIndex(i, itemIndex));
        }

        double insertedWidth = n * StepWidth;

        // The strip is first shifted left by the inserted width, so the old items stay in place,
        // then slid back to 0 to bring the new ones in.
        _strip.TranslationX = -insertedWidth;
        await _strip.TranslateToAsync(0, 0, SlideDuration, SlideEasing);

        if (generation != _itemsGeneration)
            return;

        // The hosts pushed past the right edge are removed from the end.
        for (int i = 0; i < n; i++)
        {
            _strip.Children.RemoveAt(_strip.Children.Count - 1);
        }

        _renderStartIndex = NormalizeStartIndex(_renderStartIndex - n);

        while (_strip.Children.Count > VisibleCount)
        {
            _strip.Children.RemoveAt(_strip.Children.Count - 1);
        }

        while (_strip.Children.Count < VisibleCount)
        {
            _strip.Children.Add(CreateSlotHostForIndex(_strip.Children.Count, -1));
        }
    }

    /// <summary>
    /// The slot index the selection behavior targets; with no behavior it is 0.
    /// </summary>
    int GetPrimarySlotOffset()
    {
        return OnSelectBehavior switch
        {
            OnSelectionOption.MoveToLeft => 0,
            OnSelectionOption.MoveToCenter => (VisibleCount / 2),
            OnSelectionOption.MoveToRight => Math.Max(0, VisibleCount - 1),
            _ => 0
        };
    }

    /// <summary>
    /// With a behavior set, selection follows the slot that behavior targets: left 0, center
    /// VisibleCount/2, right VisibleCount-1. After any move the item there becomes SelectedItem,
    /// unless the selection already leads to this start: without repeats the start is clamped at
    /// 0, so an item picked near the list start stays selected outside the target slot.
    /// </summary>
    void UpdateSelectedItemFromViewport()
    {
        if (OnSelectBehavior == OnSelectionOption.None)
            return;

        if (_items.Count == 0)
            return;

        int start = NormalizeStartIndex(_renderStartIndex);
        int selectedIndex = SelectedItem is null ? -1 : _items.IndexOf(SelectedItem);
        // If the current selection already maps to this start, it is kept even when it sits
        // outside the target slot.
        if (selectedIndex >= 0 && NormalizeStartIndex(StartIndexForSelection(selectedIndex)) == start)
            return;
        int primarySlot = GetPrimarySlotOffset();
        int itemIndex = ComputeItemIndexForSlot(start, primarySlot, _items.Count);
        // Without repeats the target slot may lie past the end of the list; the selection is then
        // left as it is.
        if (itemIndex < 0 || itemIndex >= _items.Count)
            return;

        var item = _items[itemIndex];
        if (SelectedItem == item)
            return;

        // The write is suppressed so that syncing the selection to the viewport does not start
        // another move.
        _suppressSelectedReaction = true;
        try
        {
            SelectedItem = item;
        }
        finally
        {
            _suppressSelectedReaction = false;
        }
    }

    /// <summary>
    /// Builds one slot host for a slide; an index outside the list gives a placeholder host shown
    /// only with ForceWidth.
    /// </summary>
    ContentView CreateSlotHostForIndex(int slotIndex, int itemIndex)
    {
        if (HeaderOnly)
        {
            return new ContentView { WidthRequest = 0, HeightRequest = 0 };
        }

        object? item = (itemIndex >= 0 && itemIndex < _items.Count) ? _items[itemIndex] : null;
        var (w, h) = GetSlotSize(slotIndex, item);

        var host = new ContentView { WidthRequest = w, HeightRequest = h };

        if (item is null)
        {
            host.Content = BuildPlaceholderContent(slotIndex);
            host.IsVisible = ForceWidth;

            host.BindingContext = null;
            return host;
        }

        host.BindingContext = item;
        host.IsVisible = true;

        // The content gets the same size and item as its host, as in Render, so Render can reuse
        // it after the slide.
        var content = BuildSlotContent(slotIndex, item);
        if (content != null)
        {
            content.WidthRequest = w;
            content.HeightRequest = h;
            content.BindingContext = item;
        }

        host.Content = content;
        return host;
    }

    #endregion
}
