/*
 * Turns each row of a bound collection into one horizontal carousel, stacked vertically, taking
 * the carousel's sizing and templates from a dictionary keyed by a numeric variant read off the
 * row. Row properties are read through dotted reflection paths, so rows can be of any object type.
 * Replacing the source, either path or the config dictionary, and any change event from an
 * observable source all lead to Rebuild, which discards every child and recreates them. Rows whose
 * variant has no dictionary entry produce no child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;

namespace Zendavia.Controls;

/// <summary>
/// Per-variant settings copied onto each SlidingCarouselView that Rebuild creates: sizing, slide
/// timing, LeftHeaderTemplate, and either ItemTemplateSelector or ItemTemplate.
/// </summary>
public class SlidingCarouselViewConfig
{
    public double ItemWidth { get; set; } = 160;
    public double ItemHeight { get; set; } = 160;
    public double ItemSpacing { get; set; } = 8;
    public int VisibleCount { get; set; } = 4;
    public bool IsLooping { get; set; } = true;

    public uint SlideDuration { get; set; } = 250;
    public Easing SlideEasing { get; set; } = Easing.CubicInOut;

    public DataTemplate? ItemTemplate { get; set; }
    public DataTemplateSelector? ItemTemplateSelector { get; set; }
    public DataTemplate? NavButtonsTemplate { get; set; }
    public DataTemplate? LeftHeaderTemplate { get; set; }
}

/// <summary>
/// Vertical stack of carousels.
///
/// For each row in <see cref="ItemsSource"/> whose variant has an entry in
/// <see cref="SlidingCarouselViewConfigs"/>, it builds a
/// <see cref="SlidingCarouselView"/> and injects items from a path on the row.
/// </summary>
public class SlidingCarouselViewCollectionView : VerticalStackLayout
{
    /// <summary>
    /// Setting this detaches from the previous observable collection and attaches to the new one
    /// before rebuilding, as OnItemsSourceChanged shows.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IEnumerable),
            typeof(SlidingCarouselViewCollectionView),
            default,
            BindingMode.OneWay,
            propertyChanged: OnItemsSourceChanged);

    /// <summary>
    /// Dotted property path on each row that leads to that row's nested items; with the default, a
    /// row's Items property feeds its carousel.
    /// </summary>
    public static readonly BindableProperty ItemsPathProperty =
        BindableProperty.Create(
            nameof(ItemsPath),
            typeof(string),
            typeof(SlidingCarouselViewCollectionView),
            defaultValue: "Items",
            propertyChanged: (a, _, _) => ((SlidingCarouselViewCollectionView) a).Rebuild());

    public static readonly BindableProperty VariantPathProperty =
        BindableProperty.Create(
            nameof(VariantPath),
            typeof(string),
            typeof(SlidingCarouselViewCollectionView),
            defaultValue: "Variant",
            propertyChanged: (a, _, _) => ((SlidingCarouselViewCollectionView) a).Rebuild());

    /// <summary>
    /// Keyed by the variant after conversion to long, so a row whose variant is the int 2 or the
    /// string "2" matches key 2.
    /// </summary>
    public static readonly BindableProperty SlidingCarouselViewConfigsProperty =
        BindableProperty.Create(
            nameof(SlidingCarouselViewConfigs),
            typeof(IDictionary<long, SlidingCarouselViewConfig>),
            typeof(SlidingCarouselViewCollectionView),
            default(IDictionary<long, SlidingCarouselViewConfig>),
            propertyChanged: (a, _, _) => ((SlidingCarouselViewCollectionView) a).Rebuild());

    public IEnumerable? ItemsSource
    {
        get => (IEnumerable?) GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public string? ItemsPath
    {
        get => (string?) GetValue(ItemsPathProperty);
        set => SetValue(ItemsPathProperty, value);
    }

    public string? VariantPath
    {
        get => (string?) GetValue(VariantPathProperty);
        set => SetValue(VariantPathProperty, value);
    }

    public IDictionary<long, SlidingCarouselViewConfig>? SlidingCarouselViewConfigs
    {
        get => (IDictionary<long, SlidingCarouselViewConfig>?) GetValue(SlidingCarouselViewConfigsProperty);
        set => SetValue(SlidingCarouselViewConfigsProperty, value);
    }

    public SlidingCarouselViewCollectionView()
    {
        Spacing = 16;
    }

    #region Binding

    /// <summary>
    /// Unsubscribing first means a replaced collection can no longer trigger Rebuild here. A source
    /// that is not INotifyCollectionChanged is still shown, but it refreshes only when a property
    /// of this view changes.
    /// </summary>
    private static void OnItemsSourceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        var self = (SlidingCarouselViewCollectionView) bindable;

        // detach from previous collection events
        if (self._incc != null)
        {
            self._incc.CollectionChanged -= self.OnCollectionChanged;
            self._incc = null;
        }

        if (newValue is INotifyCollectionChanged incc)
        {
            self._incc = incc;
            incc.CollectionChanged += self.OnCollectionChanged;
        }

        self.Rebuild();
    }

    // track the collection we are currently attached to
    private INotifyCollectionChanged? _incc;

    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // No need to check who raised the event: _incc is the collection we bound to
        Rebuild();
    }

    #endregion

    #region Rebuild Logic

    /// <summary>
    /// Every call rebuilds Children from scratch, so existing carousel instances are discarded
    /// rather than updated.
    /// </summary>
    public void Rebuild()
    {
        Children.Clear();
        if (ItemsSource == null)
            return;

        // Counts only rows that produced a carousel. With rows of variants 1, 9 and 2 and configs
        // for 1 and 2, the third row gets R1 in its AutomationId, not R2.
        int rowIndex = 0;

        foreach (var row in ItemsSource)
        {
            // variant as boxed object or null
            var variantObj = GetValueByPath(row, VariantPath) ?? (object) 0L;
            // normalize to long
            long variant = ConvertToInt64(variantObj);

            // Rows with no matching config are skipped entirely and do not advance rowIndex.
            var config = ResolveConfig(row, variant);
            if (config is null)
                continue;

            // get nested items enumerable from row
            var seedItems = GetEnumerableByPath(row, ItemsPath) ?? Enumerable.Empty<object>();

            // construct a new SlidingCarouselView for this row
            // such that ItemsSource is set with the nested collection
            var view = new SlidingCarouselView
                       {
                           BindingContext = row,
                           ItemsSource    = seedItems,
                           ItemWidth      = config.ItemWidth,
                           ItemHeight     = config.ItemHeight,
                           ItemSpacing    = config.ItemSpacing,
                           VisibleCount   = config.VisibleCount,
                           SlideDuration  = config.SlideDuration,
                           SlideEasing    = config.SlideEasing,
                           LeftHeaderTemplate = config.LeftHeaderTemplate
                       };

            // Stable identity for UI/e2e tests
            view.AutomationId = $"KollectionCarousel_V{variant}_R{rowIndex}";
            SemanticProperties.SetDescription(view, $"Kollection carousel for variant {variant}, row {rowIndex}");

            // apply item template or selector from config
            if (config.ItemTemplateSelector is not null)
                view.ItemTemplateSelector = config.ItemTemplateSelector;
            else if (config.ItemTemplate is not null)
                view.ItemTemplate = config.ItemTemplate;

            // zero out padding so the grid hugs the carousel exactly
            var slidingCarouselViewCell = new Grid { Padding = 0 };
            slidingCarouselViewCell.Add(view);

            Children.Add(slidingCarouselViewCell);
            rowIndex++;
        }
    }

    /// <summary>
    /// Config comes from the dictionary only.
    /// </summary>
    private SlidingCarouselViewConfig? ResolveConfig(object rowModel, long variant)
    {
        // Returns null both when no dictionary is set and when the variant is absent from it;
        // Rebuild skips the row in either case.
        if (SlidingCarouselViewConfigs is not null &&
            SlidingCarouselViewConfigs.TryGetValue(variant, out var cfg))
        {
            return cfg;
        }

        return null;
    }

    #endregion

    #region Reflection helpers

    /// <summary>
    /// Walks a dotted path one public property at a time. For example, "Details.Items" reads
    /// row.Details and then its Items. Any null link or unknown property name yields null instead
    /// of throwing.
    /// </summary>
    private static object? GetValueByPath(object? source, string? path)
    {
        if (source is null || string.IsNullOrWhiteSpace(path))
            return null;

        object? current = source;
        foreach (var part in path.Split('.'))
        {
            if (current is null)
                return null;

            var prop = current.GetType().GetRuntimeProperty(part);
            if (prop == null)
                return null;

            current = prop.GetValue(current);
        }

        return current;
    }

    /// <summary>
    /// Collections of reference types such as List&lt;string&gt; match IEnumerable&lt;object&gt;
    /// through covariance and are passed through as the same instance. Others, such as
    /// List&lt;int&gt;, are copied into a new list of boxed items. A missing path or a
    /// non-enumerable value returns null.
    /// </summary>
    private static IEnumerable<object>? GetEnumerableByPath(object? source, string? path)
    {
        var val = GetValueByPath(source, path);

        // Already strongly typed as IEnumerable<object>
        if (val is IEnumerable<object> typed)
            return typed;

        // Generic IEnumerable (List<T>, ReadOnlyCollection<T>, etc.)
        // - Materialize into IEnumerable<object> so SlidingCarouselView
        //   sees a stable view of the current contents.
        if (val is IEnumerable generic)
        {
            var list = new List<object>();
            foreach (var item in generic)
                list.Add(item!);

            return list;
        }

        return null;
    }


    /// <summary>
    /// Any value that Convert.ToInt64 cannot handle, such as "abc", becomes 0 instead of throwing,
    /// so such rows use the variant 0 config. Fractional numbers are rounded, so 2.6 gives 3.
    /// </summary>
    private static long ConvertToInt64(object value)
    {
        try
        {
            return Convert.ToInt64(value);
        }
        catch
        {
            return 0L;
        }
    }

    #endregion
}
