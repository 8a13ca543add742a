/*
 * Hosts a page whose layout comes from a control template, exposing bindable slots for views,
 * styles and a content row and column, plus plain orientation and scroll-bar settings. After the
 * template is applied, OnApplyTemplate looks up named grids and a scroll view in it and caches
 * them for the read-only accessors. OnBindingContextChanged then pushes the page's BindingContext
 * onto every set slot view and cached grid. Grids are cached only once the template is applied, so
 * context changes before that reach only the slot views, and OnApplyTemplate catches up the
 * background grid itself.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Zendavia.Pages.Abstractions;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.Controls.Layout;

/// <summary>
/// A content page whose layout comes from one of several control templates, with slots for
/// static headers, footers, side columns and layers behind and above the page content.
/// </summary>
public partial class CoreContentPage : PageBase
{
    /// <summary>
    /// Plain backing fields, not bindable properties: their setters raise PropertyChanged, so they
    /// can be binding sources, but they cannot be binding targets or set by styles.
    /// </summary>
    private StackOrientation _pageContentItemsLayoutOrientation;
    private ScrollBarVisibility _scrollBarVisible;
    /// <summary>
    /// Filled by OnApplyTemplate from the template children of the same name, and null until then.
    /// </summary>
    private Grid _pageForeground;
    private Grid _pageBackground;
    private Grid _pageCoreContent;
    private Grid _pageContent;

    /// <summary>
    /// Defaults to false. Like every property below, it uses OneWay binding, so the page never
    /// writes a value back to its source.
    /// </summary>
    public static readonly BindableProperty IsCollapsedProperty =
        BindableProperty.Create(propertyName: nameof(IsCollapsed), defaultValue: false, returnType: typeof(bool), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty PageContentScrollStyleProperty =
        BindableProperty.Create(propertyName: nameof(PageContentScrollStyle), returnType: typeof(Style), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty PageContentGridStyleProperty =
        BindableProperty.Create(propertyName: nameof(PageContentGridStyle), returnType: typeof(Style), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Row and column both default to 0, the first cell of whichever grid uses them.
    /// </summary>
    public static readonly BindableProperty PageContentRowProperty =
        BindableProperty.Create(propertyName: nameof(PageContentRow), returnType: typeof(int), declaringType: typeof(CoreContentPage), defaultValue: 0, defaultBindingMode: BindingMode.OneWay);
    
    public static readonly BindableProperty PageContentColumnProperty =
        BindableProperty.Create(propertyName: nameof(PageContentColumn), returnType: typeof(int), declaringType: typeof(CoreContentPage), defaultValue: 0, defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Every View slot defaults to null. OnBindingContextChanged skips a null slot, so an unused
    /// slot costs nothing.
    /// </summary>
    public static readonly BindableProperty StaticScrollBackgroundProperty =
        BindableProperty.Create(propertyName: nameof(StaticScrollBackground), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty StaticScrollForegroundProperty =
        BindableProperty.Create(propertyName: nameof(StaticScrollForeground), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty StaticHeaderProperty =
        BindableProperty.Create(propertyName: nameof(StaticHeader), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty StaticFooterProperty =
        BindableProperty.Create(propertyName: nameof(StaticFooter), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);
    
    public static readonly BindableProperty StaticLeftColumnProperty =
        BindableProperty.Create(propertyName: nameof(StaticLeftColumn), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty StaticRightColumnProperty =
        BindableProperty.Create(propertyName: nameof(StaticRightColumn), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty PageContentHeaderProperty =
        BindableProperty.Create(propertyName: nameof(PageContentHeader), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty PageContentFooterProperty =
        BindableProperty.Create(propertyName: nameof(PageContentFooter), returnType: typeof(View), declaringType: typeof(CoreContentPage), defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// The view model goes to PageBase. InitializeComponent then loads the XAML half of this
    /// partial class, which can assign the template and fill the slots.
    /// </summary>
    public CoreContentPage(ViewModelBase viewModel)
        : base(viewModel)
    {
        InitializeComponent();
    }

    /// <summary>
    /// OnPropertyChanged takes the caller's name, here PageContentItemsLayoutOrientation, and fires
    /// even if the new value equals the old one.
    /// </summary>
    public StackOrientation PageContentItemsLayoutOrientation
    {
        get => _pageContentItemsLayoutOrientation;
        set { _pageContentItemsLayoutOrientation = value; OnPropertyChanged(); }
    }

    public ScrollBarVisibility ScrollBarVisible
    {
        get => _scrollBarVisible;
        set { _scrollBarVisible = value; OnPropertyChanged(); }
    }
    
    public bool IsCollapsed
    {
        get => (bool) GetValue(IsCollapsedProperty);
        set => SetValue(IsCollapsedProperty, value);
    }

    public Style PageContentScrollStyle
    {
        get => (Style) GetValue(PageContentScrollStyleProperty);
        set => SetValue(PageContentScrollStyleProperty, value);
    }

    public Style PageContentGridStyle
    {
        get => (Style) GetValue(PageContentGridStyleProperty);
        set => SetValue(PageContentGridStyleProperty, value);
    }

    public int PageContentRow
    {
        get => (int) GetValue(PageContentRowProperty);
        set => SetValue(PageContentRowProperty, value);
    }

    public int PageContentColumn
    {
        get => (int) GetValue(PageContentColumnProperty);
        set => SetValue(PageContentColumnProperty, value);
    }

    public View StaticScrollBackground
    {
        get => (View) GetValue(StaticScrollBackgroundProperty);
        set => SetValue(StaticScrollBackgroundProperty, value);
    }

    public View StaticScrollForeground
    {
        get => (View) GetValue(StaticScrollForegroundProperty);
        set => SetValue(StaticScrollForegroundProperty, value);
    }

    public View StaticHeader
    {
        get => (View) GetValue(StaticHeaderProperty);
        set => SetValue(StaticHeaderProperty, value);
    }

    public View StaticFooter
    {
        get => (View) GetValue(StaticFooterProperty);
        set => SetValue(StaticFooterProperty, value);
    }
    
    public View StaticLeftColumn
    {
        get => (View) GetValue(StaticLeftColumnProperty);
        set => SetValue(StaticLeftColumnProperty, value);
    }

    public View StaticRightColumn
    {
        get => (View) GetValue(StaticRightColumnProperty);
        set => SetValue(StaticRightColumnProperty, value);
    }

    public View PageContentHeader
    {
        get => (View) GetValue(PageContentHeaderProperty);
        set => SetValue(PageContentHeaderProperty, value);
    }

    public View PageContentFooter
    {
        get => (View) GetValue(PageContentFooterProperty);
        set => SetValue(PageContentFooterProperty, value);
    }

    /// <summary>
    /// These accessors return the fields cached by OnApplyTemplate, so they are null before the
    /// template is applied.
    /// </summary>
    public Grid PageForeground => _pageForeground;
    public Grid PageBackground => _pageBackground;
    public Grid PageCoreContent => _pageCoreContent;
    public Grid PageContent => _pageContent;

    /// <summary>
    /// The private setter means only OnApplyTemplate assigns it, from the template child named
    /// PaginatedScrollView.
    /// </summary>
    public ScrollView ScrollContainer { get; private set; }
    
    protected override void OnApplyTemplate()
    {
        // GetTemplateChild gives null when no element has the name, which leaves the field null.
        // An element of another type makes the explicit cast throw InvalidCastException.
        base.OnApplyTemplate();
        _pageForeground = (Grid?) GetTemplateChild("PageForeground");
        _pageBackground = (Grid?) GetTemplateChild("PageBackground");
        _pageCoreContent = (Grid?) GetTemplateChild("PageCoreContent");
        _pageContent = (Grid?) GetTemplateChild("PageContent");
        ScrollContainer = (ScrollView?) GetTemplateChild("PaginatedScrollView");
        // The binding context may have been set before the template existed, while this field was
        // still null, so the background grid gets it here. This line dereferences the grid without
        // a check, so the template must contain a grid named PageBackground.
        _pageBackground.BindingContext = BindingContext;
    }
    
    /// <summary>
    /// Slot views and template grids get the page's context explicitly, so their bindings resolve
    /// against the same view model as the page.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Each assignment runs only if that slot holds a view, so the four slot views and the
        // grids are handled one by one, independent of each other.
        if (StaticScrollBackground != null) StaticScrollBackground.BindingContext = BindingContext;
        if (StaticScrollForeground != null) StaticScrollForeground.BindingContext = BindingContext;
        if (StaticHeader != null) StaticHeader.BindingContext = BindingContext;
        if (StaticFooter != null) StaticFooter.BindingContext = BindingContext;
        // These grids are null until OnApplyTemplate has run, so a context change before that
        // skips them. Only the background grid is caught up later, in OnApplyTemplate.
        if (PageForeground != null) PageForeground.BindingContext = BindingContext;
        if (PageBackground != null) PageBackground.BindingContext = BindingContext;
        if (PageCoreContent != null) PageCoreContent.BindingContext = BindingContext;
    }
}
