/*
 * Shows a selectable option card whose caption, caption color, highlight height and icon state
 * follow two flags, selection and availability. Bindable properties hold the inputs, and the
 * constructor binds the named XAML children to them, using this control as the binding source.
 * Text, TextColor and HighlightSectionHeight are plain computed getters with no bindable property
 * behind them, so inputs that feed them share one change callback that raises notifications for
 * all three. InitializeComponent must run before any binding, because it creates the named
 * children.
 */
using Zendavia.Controls;
using Zendavia.Resources.Strings;

namespace Zendavia.Templates.ContentViews;

public partial class RoleSelectOption : ContentButton
{
	#region Bindable Properties

	/// <summary>
	/// Drives the caption, caption color and highlight height through the shared callback, and also
	/// drives the icon's tint and toggle directly through bindings.
	/// </summary>
	public static readonly BindableProperty IsSelectedProperty =
		BindableProperty.Create( nameof( IsSelected ),
		                         typeof( bool ),
		                         typeof( RoleSelectOption ),
		                         false,
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );

	/// <summary>
	/// Only affects Text: while false, the caption is AvailableText whatever IsSelected says.
	/// </summary>
	public static readonly BindableProperty IsAvailableProperty =
		BindableProperty.Create( nameof( IsAvailable ),
		                         typeof( bool ),
		                         typeof( RoleSelectOption ),
		                         false,
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );

	/// <summary>
	/// Has no change callback because it is bound straight to the icon's default color rather than
	/// feeding a computed property.
	/// </summary>
	public static readonly BindableProperty UnselectedImageColorProperty =
		BindableProperty.Create( nameof( UnselectedImageColor ),
		                         typeof( Color ),
		                         typeof( RoleSelectOption ),
		                         Colors.Transparent,
		                         BindingMode.OneWay );

	/// <summary>
	/// Bound straight to the highlight section's background, so no callback is needed.
	/// </summary>
	public static readonly BindableProperty HighlightColorProperty =
		BindableProperty.Create( nameof( HighlightColor ),
		                         typeof( Color ),
		                         typeof( RoleSelectOption ),
		                         Colors.Transparent,
		                         BindingMode.OneWay );

	/// <summary>
	/// Needs the shared callback because TextColor is computed from it and has no bindable property
	/// of its own.
	/// </summary>
	public static readonly BindableProperty InactiveTextColorProperty =
		BindableProperty.Create( nameof( InactiveTextColor ),
		                         typeof( Color ),
		                         typeof( RoleSelectOption ),
		                         Colors.Black,
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );

	public static readonly BindableProperty SelectedTextColorProperty =
		BindableProperty.Create( nameof( SelectedTextColor ),
		                         typeof( Color ),
		                         typeof( RoleSelectOption ),
		                         Colors.Black,
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );

	/// <summary>
	/// Bound directly to the title label, so unlike the caption texts it needs no callback.
	/// </summary>
	public static readonly BindableProperty TitleTextProperty =
		BindableProperty.Create( nameof( TitleText ),
		                         typeof( string ),
		                         typeof( RoleSelectOption ),
		                         string.Empty,
		                         BindingMode.OneWay );

	/// <summary>
	/// The default is read from the localized strings and uppercased once, when the static field is
	/// initialized, so later culture changes do not update it.
	/// </summary>
	public static readonly BindableProperty ActiveTextProperty =
		BindableProperty.Create( nameof( ActiveText ),
		                         typeof( string ),
		                         typeof( RoleSelectOption ),
		                         Strings.PublicPages_RoleChoice_Active.ToUpper(),
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );

	public static readonly BindableProperty InactiveTextProperty =
		BindableProperty.Create( nameof( InactiveText ),
		                         typeof( string ),
		                         typeof( RoleSelectOption ),
		                         Strings.PublicPages_RoleChoice_Select.ToUpper(),
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );
	
	/// <summary>
	/// Unlike the active and inactive defaults, this default is not uppercased.
	/// </summary>
	public static readonly BindableProperty AvailableTextProperty =
		BindableProperty.Create( nameof( AvailableText ),
		                         typeof( string ),
		                         typeof( RoleSelectOption ),
		                         Strings.PublicPages_RoleChoice_Activate,
		                         BindingMode.OneWay,
		                         propertyChanged: OnSelectedChanged );

	#endregion
	#region Properties

	public bool IsSelected
	{
		get => (bool)GetValue( IsSelectedProperty );
		set => SetValue( IsSelectedProperty, value );
	}

	public bool IsAvailable
	{
		get => (bool)GetValue( IsAvailableProperty );
		set => SetValue( IsAvailableProperty, value );
	}

	public Color UnselectedImageColor
	{
		get => (Color)GetValue( UnselectedImageColorProperty );
		set => SetValue( UnselectedImageColorProperty, value );
	}

	public Color HighlightColor
	{
		get => (Color)GetValue( HighlightColorProperty );
		set => SetValue( HighlightColorProperty, value );
	}

	public Color InactiveTextColor
	{
		get => (Color)GetValue( InactiveTextColorProperty );
		set => SetValue( InactiveTextColorProperty, value );
	}

	public Color SelectedTextColor
	{
		get => (Color)GetValue( SelectedTextColorProperty );
		set => SetValue( SelectedTextColorProperty, value );
	}

	public string TitleText
	{
		get => (string)GetValue( TitleTextProperty );
		set => SetValue( TitleTextProperty, value );
	}

	public string ActiveText
	{
		get => (string)GetValue( ActiveTextProperty );
		set => SetValue( ActiveTextProperty, value );
	}

	public string InactiveText
	{
		get => (string)GetValue( InactiveTextProperty );
		set => SetValue( InactiveTextProperty, value );
	}
	
	public string AvailableText
	{
		get => (string)GetValue( AvailableTextProperty );
		set => SetValue( AvailableTextProperty, value );
	}

	/// <summary>
	/// Availability is checked first. For example, IsAvailable false with IsSelected true still
	/// yields AvailableText; IsAvailable true with IsSelected false yields InactiveText.
	/// </summary>
	public string Text => IsAvailable
		                      ? IsSelected
			                        ? ActiveText
			                        : InactiveText
		                      : AvailableText;

	/// <summary>
	/// Ignores IsAvailable, so an unavailable option that is selected still gets SelectedTextColor.
	/// </summary>
	public Color TextColor => IsSelected
		                          ? SelectedTextColor
		                          : InactiveTextColor;

	/// <summary>
	/// Selected cards get a 400-unit highlight and unselected ones 35; the value reaches the view
	/// only through the HeightRequest binding.
	/// </summary>
	public double HighlightSectionHeight => IsSelected ? 400 : 35;

	#endregion
	#region Constructors

	public RoleSelectOption()
	{
		InitializeComponent();


		// The last Binding argument sets the source to this control, so these bindings keep
		// working when a consumer sets BindingContext to a view model.
		TitleLabel.SetBinding( Label.TextProperty,
		                       new Binding( nameof( TitleText ),
		                                    BindingMode.Default,
		                                    null,
		                                    null,
		                                    null,
		                                    this ) );


		HighlightSection.SetBinding( BackgroundColorProperty,
		                             new Binding( nameof( HighlightColor ),
		                                          BindingMode.Default,
		                                          null,
		                                          null,
		                                          null,
		                                          this ) );

		// Since HighlightSectionHeight is a plain getter, this binding refreshes only when
		// OnSelectedPropertyChanged raises a notification for it.
		HighlightSection.SetBinding( HeightRequestProperty,
		                             new Binding( nameof( HighlightSectionHeight ),
		                                          BindingMode.Default,
		                                          null,
		                                          null,
		                                          null,
		                                          this ) );

		IconImage.SetBinding( TogglableImage.DefaultColorProperty,
		                      new Binding( nameof( UnselectedImageColor ),
		                                   BindingMode.Default,
		                                   null,
		                                   null,
		                                   null,
		                                   this ) );

		// Tint and toggle both follow IsSelected, so selecting the card switches the icon to its
		// tinted, toggled state in a single step.
		IconImage.SetBinding( TogglableImage.TintEnabledProperty,
		                      new Binding( nameof( IsSelected ),
		                                   BindingMode.Default,
		                                   null,
		                                   null,
		                                   null,
		                                   this ) );

		IconImage.SetBinding( TogglableImage.ToggleEnabledProperty,
		                      new Binding( nameof( IsSelected ),
		                                   BindingMode.Default,
		                                   null,
		                                   null,
		                                   null,
		                                   this ) );


		// Text changes only through the explicit notification raised when one of its inputs
		// changes.
		MainLabel.SetBinding( Label.TextProperty,
		                      new Binding( nameof( Text ),
		                                   BindingMode.Default,
		                                   null,
		                                   null,
		                                   null,
		                                   this ) );

		MainLabel.SetBinding( Label.TextColorProperty,
		                      new Binding( nameof( TextColor ),
		                                   BindingMode.Default,
		                                   null,
		                                   null,
		                                   null,
		                                   this ) );
	}

	#endregion
	#region Event handling

	/// <summary>
	/// BindableProperty.Create needs a static callback, so this one casts the bindable back to the
	/// control. The old and new values are ignored because the three derived values are recomputed
	/// from current state.
	/// </summary>
	static void OnSelectedChanged( BindableObject bindable,
	                               object oldValue,
	                               object newValue )
		=> ( (RoleSelectOption)bindable ).OnSelectedPropertyChanged();

	/// <summary>
	/// Raises all three notifications whatever input changed; for example, changing ActiveText also
	/// makes the bindings re-read TextColor and the height, which return unchanged values.
	/// </summary>
	void OnSelectedPropertyChanged()
	{
		OnPropertyChanged( nameof( Text ) );
		OnPropertyChanged( nameof( TextColor ) );
		OnPropertyChanged( nameof( HighlightSectionHeight ) );
	}

	#endregion
}
