/*
 * Shows a title, optional custom title content and an action row. It falls back to a style from
 * its own resources whenever no title style is set, and to a 10-unit bottom margin whenever the
 * margin is zero.
 */
using System.Runtime.CompilerServices;

namespace Zendavia.Controls.Layout;

public partial class TitleRow : ContentView
{
	readonly Style? defaultStyle;

	public string Title
	{
		get => (string)GetValue(TitleProperty);
		set => SetValue(TitleProperty, value);
	}

	public static readonly BindableProperty TitleProperty =
		BindableProperty.Create(
			nameof(Title), typeof(string), typeof(TitleRow),
			"");

	public Style TitleStyle
	{
		get => (Style)GetValue(TitleStyleProperty);
		set => SetValue(TitleStyleProperty, value);
	}

	public static readonly BindableProperty TitleStyleProperty =
		BindableProperty.Create(
			nameof(TitleStyle), typeof(Style), typeof(TitleRow),
			default(Style), propertyChanged: OnTitleStyleChanged);

	readonly Thickness defaultMargin = new Thickness(0, 0, 0, 10);

	public View? TitleContent
	{
		get => titleView.Content;
		set => titleView.Content = value;
	}

	public HorizontalStackLayout Actions => actionsView;

	public TitleRow()
	{
		InitializeComponent();

		// This runs after InitializeComponent, which loads the view's own resources that hold the
		// default style.
		defaultStyle = (Style)Resources["DefaultTitleStyle"];
		ApplyDefaultTitleStyle();

		if (Margin == default(Thickness))
		{
			Margin = defaultMargin;

		}
	}

	protected override void OnPropertyChanged([CallerMemberName] string propertyName = default)
	{
		base.OnPropertyChanged(propertyName);

		if (propertyName == nameof(Margin))
		{
			if (Margin == default(Thickness))
			{
				Margin = defaultMargin;

			}
		}
	}

	/// <summary>
	/// Only a null new value triggers the fallback, so clearing TitleStyle restores the default
	/// instead of leaving the title unstyled.
	/// </summary>
	static void OnTitleStyleChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (newValue != null)
		{
			return;
		}

		((TitleRow)bindable).ApplyDefaultTitleStyle();
	}

	void ApplyDefaultTitleStyle()
	{
		// Assigning the non-null default re-enters OnTitleStyleChanged, which returns at once.
		if (TitleStyle != null || defaultStyle == null)
		{
			return;
		}

		TitleStyle = defaultStyle;
	}
}
