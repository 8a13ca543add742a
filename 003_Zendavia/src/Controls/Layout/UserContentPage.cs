using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.Layouts;


#if WINDOWS
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Shapes;
using Path = System.IO.Path;
#endif

using Zendavia.Pages.Abstractions;
using Zendavia.Models.Search.Gamers;

namespace Zendavia.Controls.Layout;

/// <summary> <c>UserContentPage</c> provides a common layout for a wide variety of content pages in Zendavia. </summary>
public partial class UserContentPage : PageBase
{
	private int contentColumn = 1;

	/// <summary> Column where content begins. </summary>
	/// <value> Default value is <c>1</c> </value>
	#pragma warning disable IDE0010
	public int ContentColumn
	{
		get => contentColumn;
		set 
		{ 
			contentColumn = value;
			OnPropertyChanged();
		}
	}
	private int contentColumnSpan = 1;

	/// <summary> Column span of content. <br/> </summary>
	/// <value> Default value is <c>1</c> </value>
	public int ContentColumnSpan
	{
		get => contentColumnSpan;
		set 
		{ 
			contentColumnSpan = value;
			OnPropertyChanged();
		}
	}
	
	private float contentScale = (float)1.0d;

	/// <summary> Content scaling. <br/> </summary>
	/// <value> Default value is <c>1.0d</c> </value>
	public float ContentScale
	{
		get => contentScale;
		set
		{ 
			contentScale = value;
			OnPropertyChanged();
		}
	}

	
	private double contentWidthRequest = 1233d;
	public double ContentWidthRequest
	{
		get => contentWidthRequest;
		set 
		{ 
			contentWidthRequest = value;
			OnPropertyChanged();
		}
	}
	
	private double contentScaleTranslationY = default;
	public double ContentScaleTranslationY
	{
		get => contentScaleTranslationY;
		set
		{
			contentScaleTranslationY = value;
			OnPropertyChanged();
			OnPropertyChanged(nameof(ScrollContentScaleTranslationY));
		}
	}

	private double footerScaleTranslationY = default;
	public double FooterScaleTranslationY
	{
		get => footerScaleTranslationY;
		set
		{
			footerScaleTranslationY = value;
			OnPropertyChanged();
		}
	}

	private double contentScaleTranslationX = default;
	public double ContentScaleTranslationX
	{
		get => contentScaleTranslationX;
		set
		{
			contentScaleTranslationX = value;
			OnPropertyChanged();
		}
	}

	private double contentOverlayTranslationX = default;
	public double ContentOverlayTranslationX
	{
		get => contentOverlayTranslationX;
		set
		{
			contentOverlayTranslationX = value;
			OnPropertyChanged();
		}
	}

	private double scrollContentScaleTranslationY = default;
	public double ScrollContentScaleTranslationY
	{
		get => scrollContentScaleTranslationY;
		set
		{
			scrollContentScaleTranslationY = value;
			OnPropertyChanged();
		}
	}

	private double scrollableScaleSize = 600d;
	public double ScrollableScaleSize
	{
		get => scrollableScaleSize;
		set
		{
			scrollableScaleSize = value;
			OnPropertyChanged();
		}
	}

	private double foregroundPageScaleSize = 720d;
	public double ForegroundPageScaleSize
	{
		get => foregroundPageScaleSize;
		set
		{
			foregroundPageScaleSize = value;
			OnPropertyChanged();
		}
	}

	// The BindableProperty accessors
	#region Accessors
	public View? StaticHeader
	{
		get => (View)GetValue(StaticHeaderProperty);
		set => SetValue(StaticHeaderProperty, value);
	}

	public View? StaticFooter
	{
		get => (View)GetValue(StaticFooterProperty);
		set => SetValue(StaticFooterProperty, value);
	}

	public View? ContentHeader
	{
		get => (View)GetValue(ContentHeaderProperty);
		set => SetValue(ContentHeaderProperty, value);
	}
	
	public ContentWidthSetting ContentWidth 
	{ 
		get => (ContentWidthSetting)GetValue(ContentWidthProperty);
		set => SetValue(ContentWidthProperty, value); 
	}
	
	public bool SideBarOffset
    {
		get => (bool)GetValue(SideBarOffsetProperty);
		set => SetValue(SideBarOffsetProperty, value);
	}

	public bool TopBarOverride
	{
		get => (bool)GetValue(TopBarOverrideProperty);
		set => SetValue(TopBarOverrideProperty, value);
	}

	public Grid BackgroundImage => bgImageGrid;
	public Grid TopBarContent => topBarOverrideGrid;
	public Grid ForegroundPageGrid => fgPageGrid;
	public Grid ForegroundOverlayGrid => fgoverlayGrid;

	public Brush BackgroundOverlay
	{
		get => (Brush)GetValue(BackgroundOverlayProperty);
		set => SetValue(BackgroundOverlayProperty, value);
	}

	public Brush AlternateBackgroundOverlay { get; set; }

	public string UsingAlternateBackground
	{
		get => (string)GetValue(UsingAlternateBackgroundProperty);
		set => SetValue(UsingAlternateBackgroundProperty, value);
	}

	/// <summary> Change the background on distinct pages. <br/> </summary>
	private static void OnAlternateBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
	{
		var page = (UserContentPage)bindable;
		if ((string)newValue == "zendavia")
		{
			page.bgOverlayGrid.Background = page.BackgroundOverlay;
		}
		else
		{
			page.bgOverlayGrid.Background = page.AlternateBackgroundOverlay;
		}
	}

	/// <summary> Used to change the background as desired. <br/> </summary>
	private static void OnBackgroundOverlayChanged(BindableObject bindable, object oldValue, object newValue)
	{
		var page = (UserContentPage)bindable;
		var newBrush = (Brush)newValue;
		if (page.UsingAlternateBackground == "zendavia")
		{
			page.bgOverlayGrid.Background = page.BackgroundOverlay;
		}
		else
		{
			page.bgOverlayGrid.Background = page.AlternateBackgroundOverlay;
		}

	}
	#endregion Accessors

	#region Class Properties
		Grid bgOverlayGrid = new();
		Grid bgImageGrid = new();
		Grid topBarOverrideGrid = new();
		Grid fgPageGrid = new();
		Grid fgoverlayGrid = new();
		Grid mainGrid = new();
    #endregion Class Properties

    /// <summary> Constructor for <c>UserContentPage</c> control. </summary>
    public UserContentPage(ViewModelBase viewModel) : base(viewModel) 
	{  
		InitializeComponent();
		// The page's own template (UserContentPage.PageTemplate.xaml's, built in C#): it holds every part
		// OnApplyTemplate looks up. A page that names one of the keyed templates replaces it.
		ControlTemplate = CreatePageTemplate();
	}

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		bgImageGrid = (Grid)GetTemplateChild("BackgroundImageGrid");
		bgOverlayGrid = (Grid)GetTemplateChild("BackgroundOverlayGrid");
		topBarOverrideGrid = (Grid)GetTemplateChild("TopBarOverrideGrid");
		fgPageGrid = (Grid)GetTemplateChild("ForegroundPageGrid");
		fgoverlayGrid = (Grid)GetTemplateChild("ForegroundOverlayGrid");
		mainGrid = (Grid)GetTemplateChild("MainGrid");
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();
		if(StaticHeader != null)
			StaticHeader.BindingContext = BindingContext;
		if(StaticFooter != null)
			StaticFooter.BindingContext = BindingContext;
		if(ForegroundPageGrid != null)
			ForegroundPageGrid.BindingContext = BindingContext;
		if (ForegroundOverlayGrid != null)
			ForegroundOverlayGrid.BindingContext = BindingContext;
	}

	protected override void OnSizeAllocated(double width, double height)
	{
		base.OnSizeAllocated(width, height);
		Resize();
	}

	private void Resize()
	{
		var availableWidth = SideBarOffset ? 1083 : 1233;
		var availableHeight = 600;
		double foregroundScaleHeight = 610; //Matches Foreground Page ScrollView

		var availableScaleH = Math.Clamp(mainGrid.Height / availableHeight, 1, 3);
		var availableScaleW = Math.Clamp(mainGrid.Width / availableWidth, 1, 3);
		var staticHeaderHeight = StaticHeader == null ? 0 : StaticHeader.Height;
        ContentScale = MathF.Min((float)availableScaleH, (float)availableScaleW);
		ContentScaleTranslationY = ((ContentScale - 1) * (availableHeight * availableScaleH / 2d) + (mainGrid.Height - availableHeight * availableScaleH));
		ScrollContentScaleTranslationY = -ContentScaleTranslationY / ContentScale - staticHeaderHeight / 3;
		ContentScaleTranslationX = ((ContentScale - 1) * (availableWidth * availableScaleW / 2d) + (availableWidth * availableScaleW - availableWidth * ContentScale) / (ContentScale * 2));
		ContentOverlayTranslationX = ((ContentScale - 1) * (availableWidth * availableScaleW / 2d));

		ScrollableScaleSize = (double)(availableHeight * availableScaleH / ContentScale) - staticHeaderHeight * 1.75 - (lastFooterHeight > 10 ? lastFooterHeight  : 0) * availableScaleH / ContentScale;
		ForegroundPageScaleSize = (double)(foregroundScaleHeight * availableScaleH) / ContentScale;

		FooterScaleTranslationY = -((ContentScale - 1) * mainGrid.Height) / ContentScale;
	}

	/// <summary> Handles the <c>Footer</c> scaling. <br/> </summary>
	private static void OnStaticFooterChanged(BindableObject bindable, object oldValue, object newValue)
	{
		var page = bindable as UserContentPage;
		if (page != null)
		{
			if (oldValue is View oldView)
			{
				oldView.PropertyChanged -= page.StaticFooter_PropertyChanged;
			}

			if (newValue is View newView)
			{
				newView.PropertyChanged += page.StaticFooter_PropertyChanged;
			}
		}
	}

	private double lastFooterHeight = 0;

	/// <summary> Updates the necessary attributes when <c>Footer</c> changes size. <br/> </summary>
	private void StaticFooter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName != "Height")
			return;
		if (sender is View view && Math.Abs(view.Height - lastFooterHeight) > 1)
		{
			lastFooterHeight = view.Height;
			Resize();
		}
	}

	/// <summary> The mobile templates' options button shows or hides their <c>DraggablePane</c>. <br/> </summary>
	private void OnTogglePageOptionsClicked(object? sender, EventArgs e)
	{
		if (GetTemplateChild("DraggablePane") is VisualElement pane)
			pane.IsVisible = !pane.IsVisible;
	}

	private static void OnContentWidthChanged(BindableObject bindable, object _, object newValue)
	{
		if (bindable is not UserContentPage contentPage || newValue is not ContentWidthSetting isFullWidth)
			return;

		if (isFullWidth == ContentWidthSetting.FullWidth)
		{
			contentPage.ContentColumn = 0;
			contentPage.ContentColumnSpan = 3;
		}
		else
		{
			contentPage.ContentColumn = 1;
			contentPage.ContentColumnSpan = 1;
		}
	}
}
