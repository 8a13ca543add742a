using CommunityToolkit.Maui.Views;
using Zendavia.Controls.Layout;
using Zendavia.Controls;
using Zendavia.Converters;
using Zendavia.ShellViewModels;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls.Shapes;
using AppStrings = Zendavia.Resources.Strings.Strings;


namespace Zendavia.Pages;

public partial class ProfilePage : CoreContentPage
{
	// Named parts of the page that InitializeComponent builds.
	private Style ProfilePageGrid = null!;
	private ContentButton BackButton = null!;
	private VerticalStackLayout ContentStack = null!;
	private ContentButton LibraryFocusButton = null!;
	private ContentButton FriendsFocusButton = null!;

	/// <summary>
	/// Item template of the games list (ProfileGame): the cover in a focusable border; a tap opens
	/// the game's details through the gamer shell's GoToGameDetailsPageCommand.
	/// </summary>
	private sealed class GameItemTemplate
	{
		internal ProfilePage root = null!;

		/// <summary>
		/// Builds a new view tree on each call, so no control is shared between rows. The returned
		/// button makes the whole cover the tap target.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var cover = new Image
			{
				Aspect = Aspect.AspectFill,
				HeightRequest = 240,
				WidthRequest = 160
			};
			cover.SetBinding(Image.SourceProperty, new Binding("Cover"));

			// as Style yields null rather than throwing when the key holds something else, and a
			// null Style leaves the control's default look.
			var border = new Border
			{
				Style = root.FindStaticResource("FocusableBorder") as Style,
				StrokeShape = new RoundRectangle { CornerRadius = 10 },
				Content = cover
			};

			var button = new ContentButton
			{
				Margin = new Thickness(0, 0, 4, 2),
				Style = root.FindStaticResource("FocusableRotate") as Style,
				Content = border
			};
			// The row's context is the game, so the command is found on the nearest ancestor whose
			// BindingContext is a GamerShellViewModel. Without such an ancestor the button has no
			// command.
			button.SetBinding(ContentButton.CommandProperty, new Binding(
				"GoToGameDetailsPageCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(GamerShellViewModel))));
			// "." hands the whole game item to the command, unlike the friends list, which passes
			// only an id.
			button.SetBinding(ContentButton.CommandParameterProperty, new Binding("."));
			button.SetBinding(ToolTipProperties.TextProperty, new Binding("Name"));
			return button;
		}
	}

	/// <summary>
	/// Item template of the friends list (ProfileFriend): the profile letter or icon on its
	/// fallback colour, and a button with the friend's name that opens their profile.
	/// </summary>
	private sealed class FriendItemTemplate
	{
		internal ProfilePage root = null!;

		internal object LoadDataTemplate()
		{
			var letter = new Label
			{
				FontFamily = "MontyMedium",
				FontSize = 16,
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 8, 0, 0),
				VerticalOptions = LayoutOptions.Start
			};
			letter.SetBinding(Label.TextProperty, new Binding("IconLetter"));
			// One FallbackColorIndex drives both the letter colour here and the badge background
			// below, through two different converters.
			letter.SetBinding(Label.TextColorProperty, new Binding("FallbackColorIndex", converter: new FallbackProfileTextColorConverter()));

			var icon = new Image { Aspect = Aspect.Fill };
			icon.SetBinding(Image.SourceProperty, new Binding("Icon"));

			// Letter and icon share one Grid cell. The icon is added last, so it draws over the
			// letter, which stays visible where no icon image shows.
			var badge = new Border
			{
				HeightRequest = 38,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				WidthRequest = 38,
				StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
				Content = new Grid { letter, icon }
			};
			badge.SetBinding(VisualElement.BackgroundColorProperty, new Binding("FallbackColorIndex", converter: new FallbackProfileColorConverter()));

			var name = new Button
			{
				FontSize = 11,
				HorizontalOptions = LayoutOptions.Start,
				LineBreakMode = LineBreakMode.TailTruncation,
				MaximumWidthRequest = 200,
				Margin = new Thickness(0, 40, 0, 0),
				Style = root.FindStaticResource("GenericButtonTransparentHeaderUnsized") as Style,
				StyleClass = new List<string> { "Button1" },
				VerticalOptions = LayoutOptions.Center
			};
			SemanticProperties.SetDescription(name, AppStrings.PublicPages_Profile_ViewProfile);
			// For a DisplayName of "Ava" the id is "UserProfile_Ava", so two friends with the same
			// name get the same id.
			name.SetBinding(Element.AutomationIdProperty, new Binding("DisplayName", stringFormat: "UserProfile_{0}"));
			// This command is found through the page's BindingContext, not through the gamer shell
			// that the games list uses.
			name.SetBinding(Button.CommandProperty, new Binding(
				"BindingContext.GoToProfileCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			name.SetBinding(Button.CommandParameterProperty, new Binding("FriendId"));
			name.SetBinding(Button.TextProperty, new Binding("DisplayName"));

			var grid = new Grid
			{
				BackgroundColor = Colors.Transparent,
				ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
				RowDefinitions = { new RowDefinition(new GridLength(40)) },
				Margin = new Thickness(2, 0, 0, 10),
				WidthRequest = 225
			};
			// Add without a position puts both children in column 0, row 0. The name's 40-unit top
			// margin sets it below the 38-unit badge.
			grid.Add(badge);
			grid.Add(name);
			return grid;
		}
	}
}
