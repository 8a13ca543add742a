/*
 * Builds the profile view in code and binds it to the binding context: a header with icon, counts
 * and friend actions, then library and friends tabs whose focus flags choose which list shows.
 */
using System.Collections.Generic;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using AppStrings = Zendavia.Resources.Strings.Strings;

namespace Zendavia.Pages;

public partial class ProfilePage : CoreContentPage
{
	/// <summary>
	/// Builds the profile page layout and its bindings
	/// </summary>
	private void InitializeComponent()
	{
		// Page template & grid style
		ControlTemplate = FindStaticResource("ScrollTemplate") as ControlTemplate;
		SetDynamicResource(PageContentGridStyleProperty, "ProfilePageGrid");

		ProfilePageGrid = new Style(typeof(Grid));
		ProfilePageGrid.Setters.Add(new Setter { Property = Grid.RowDefinitionsProperty, Value = new RowDefinitionCollection(new RowDefinition(GridLength.Star)) });
		ProfilePageGrid.Setters.Add(new Setter { Property = Grid.ColumnDefinitionsProperty, Value = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)) });
		Resources.Add(ProfilePageGrid);

		var mainGrid = new Grid
		{
			AutomationId = "MainGrid",
			ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
			RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Star))
		};

		// Back button
		BackButton = new ContentButton
		{
			Margin = new Thickness(18, 0, 0, 5),
			AutomationId = "Back_Btn",
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Start,
			WidthRequest = 70
		};
		BackButton.SetBinding(ContentButton.CommandProperty, new Binding("BackCommand"));
		SemanticProperties.SetDescription(BackButton, AppStrings.Common_Actions_Back);

		var backImage = new TintableImage
		{
			HeightRequest = 25,
			Source = ImageSource.FromFile("back_arrow.png"),
			Style = FindStaticResource("FocusableTintableImage_Light") as Style,
			WidthRequest = 25
		};
		var backLabel = new Label
		{
			Style = FindStaticResource("FocusableLabel_Light") as Style,
			Text = AppStrings.Common_Actions_Back,
			VerticalOptions = LayoutOptions.Center
		};
		BackButton.Content = new HorizontalStackLayout { backImage, backLabel };
		mainGrid.Add(BackButton);

		// Content
		ContentStack = new VerticalStackLayout
		{
			Margin = new Thickness(0, 0, 0, 10),
			AutomationId = "ContentStack"
		};
		Grid.SetRow(ContentStack, 1);

		var buttonsStack = new VerticalStackLayout
		{
			AutomationId = "VerticalStackButtons",
			HeightRequest = 220
		};
		var headerGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
			RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star))
		};

		// Profile icon
		var iconBorder = new Border
		{
			Margin = new Thickness(22, 0, 0, 0),
			Style = FindStaticResource("GenericBorderAccent") as Style,
			VerticalOptions = LayoutOptions.Start,
			StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) }
		};
		iconBorder.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Profile.FallbackColorIndex", converter: new FallbackProfileColorConverter()));

		var iconGrid = new Grid
		{
			Margin = new Thickness(0),
			ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(new GridLength(200))),
			RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(200)))
		};
		var iconLetter = new Label
		{
			FontFamily = "MontyMedium",
			FontSize = 35,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center
		};
		iconLetter.SetBinding(Label.TextProperty, new Binding("Profile.IconLetter"));
		iconLetter.SetBinding(Label.TextColorProperty, new Binding("Profile.FallbackColorIndex", converter: new FallbackProfileTextColorConverter()));
		iconGrid.Add(iconLetter);

		var iconImage = new Image { Aspect = Aspect.AspectFill };
		iconImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("Profile.HasIcon"));
		iconImage.SetBinding(Image.SourceProperty, new Binding("Profile.Icon"));
		iconGrid.Add(iconImage);
		iconBorder.Content = iconGrid;

		// Profile details
		var detailsStack = new VerticalStackLayout
		{
			Margin = new Thickness(40, 0, 0, 0),
			Spacing = 30
		};
		var nameLabel = new Label
		{
			AutomationId = "Profile_Name_Label",
			StyleClass = new List<string> { "Title_Label1" }
		};
		nameLabel.SetBinding(Label.TextProperty, new Binding("Profile.DisplayName"));
		detailsStack.Add(nameLabel);

		var countsLayout = new FlexLayout
		{
			Direction = FlexDirection.Row,
			HorizontalOptions = LayoutOptions.Start,
			Wrap = FlexWrap.Wrap
		};
		var gamesCountStack = new VerticalStackLayout { WidthRequest = 100 };
		gamesCountStack.Add(new Label
		{
			HorizontalTextAlignment = TextAlignment.Start,
			StyleClass = new List<string> { "Title_Label3" },
			Text = AppStrings.PublicPages_Profile_Library
		});
		var gamesCountLabel = new Label
		{
			AutomationId = "ProfileGameCount_Label",
			HorizontalTextAlignment = TextAlignment.Start,
			StyleClass = new List<string> { "Base_Label4" }
		};
		gamesCountLabel.SetBinding(Label.TextProperty, new Binding("GamesCount"));
		gamesCountStack.Add(gamesCountLabel);
		countsLayout.Add(gamesCountStack);

		var friendsCountStack = new VerticalStackLayout { WidthRequest = 200 };
		friendsCountStack.Add(new Label
		{
			HorizontalTextAlignment = TextAlignment.Start,
			StyleClass = new List<string> { "Title_Label3" },
			Text = AppStrings.Common_Navigation_Friends
		});
		var friendsCountLabel = new Label
		{
			AutomationId = "ProfileFriendCount_Label",
			HorizontalTextAlignment = TextAlignment.Start,
			StyleClass = new List<string> { "Base_Label4" }
		};
		friendsCountLabel.SetBinding(Label.TextProperty, new Binding("FriendsCount"));
		friendsCountStack.Add(friendsCountLabel);
		countsLayout.Add(friendsCountStack);
		detailsStack.Add(countsLayout);

		var biographyLabel = new Label
		{
			AutomationId = "Biography_Name_Label",
			HeightRequest = 100,
			StyleClass = new List<string> { "Title_Label2" },
			WidthRequest = 550
		};
		biographyLabel.SetBinding(Label.TextProperty, new Binding("Profile.Biography"));
		detailsStack.Add(biographyLabel);

		headerGrid.Add(new VerticalStackLayout { new HorizontalStackLayout { iconBorder, detailsStack } });

		// Friend actions
		var actionsStack = new HorizontalStackLayout
		{
			Margin = new Thickness(0, 0, 20, 0),
			AutomationId = "HorizontalButtonStack",
			HorizontalOptions = LayoutOptions.End,
			Spacing = 5,
			VerticalOptions = LayoutOptions.End
		};
		actionsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("PersonalProfile", converter: FindStaticResource("InvertedBoolConverter") as IValueConverter));

		actionsStack.Add(CreateActionButton("UnFriend_Btn", "UnFriendUserCommand", "Profile.RemoveButton", "GenericButtonPlain", AppStrings.Common_Actions_RemoveFriend));
		actionsStack.Add(CreateActionButton("AddFriend_Btn", "AddFriendCommand", "Profile.AddButton", "GenericButtonAccent", AppStrings.Common_Actions_AddFriend));
		actionsStack.Add(CreateActionButton("CancelRequest_Btn", "CancelRequestCommand", "Profile.CancelButton", "GenericButtonPlain", AppStrings.Common_Actions_CancelRequest));
		var declineButton = CreateActionButton("DeclineRequest_Btn", "DeclineRequestCommand", "Profile.DeclineButton", "GenericButtonPlain", AppStrings.Common_Actions_DeclineFriendRequest);
		declineButton.WidthRequest = 200;
		actionsStack.Add(declineButton);
		actionsStack.Add(CreateActionButton("AcceptRequest_Btn", "AcceptRequestCommand", "Profile.AcceptButton", "GenericButtonAccent", AppStrings.Common_Actions_AcceptRequest));
		actionsStack.Add(CreateActionButton("BlockUser_Btn", "BlockUserCommand", "Profile.BlockButton", "GenericButtonPlain", AppStrings.Common_Actions_Block));
		actionsStack.Add(CreateActionButton("UnBlockUser_Btn", "UnblockUserCommand", "Profile.UnblockButton", "GenericButtonPlain", AppStrings.Common_Actions_Unblock));

		headerGrid.Add(actionsStack);
		buttonsStack.Add(headerGrid);
		ContentStack.Add(buttonsStack);

		// Bottom tabs
		var bottomStack = new VerticalStackLayout
		{
			Padding = new Thickness(0, 20, 0, 0),
			AutomationId = "BottomStack"
		};
		var tabsStack = new HorizontalStackLayout
		{
			Margin = new Thickness(32, 0, 0, 0),
			AutomationId = "BottomButtonHorizontalStack",
			Spacing = 35
		};

		LibraryFocusButton = new ContentButton { CommandParameter = 1 };
		LibraryFocusButton.SetBinding(ContentButton.CommandProperty, new Binding("SelectFocusCommand"));
		var libraryTabLabel = new Label
		{
			AutomationId = "ProfileLibrary_Label",
			Style = FindStaticResource("FocusableLabel") as Style,
			StyleClass = new List<string> { "Tab_Label2" },
			Text = AppStrings.PublicPages_Profile_Library
		};
		libraryTabLabel.Triggers.Add(CreateFocusTrigger("IsLibraryFocused"));
		LibraryFocusButton.Content = libraryTabLabel;
		tabsStack.Add(LibraryFocusButton);

		FriendsFocusButton = new ContentButton { CommandParameter = 2 };
		FriendsFocusButton.SetBinding(ContentButton.CommandProperty, new Binding("SelectFocusCommand"));
		var friendsTabLabel = new Label
		{
			AutomationId = "ProfileFriend_Label",
			Style = FindStaticResource("FocusableLabel") as Style,
			StyleClass = new List<string> { "Tab_Label2" },
			Text = AppStrings.PublicPages_Profile_Friends
		};
		friendsTabLabel.Triggers.Add(CreateFocusTrigger("IsFriendsFocused"));
		FriendsFocusButton.Content = friendsTabLabel;
		tabsStack.Add(FriendsFocusButton);
		bottomStack.Add(tabsStack);

		// Tab indicator
		var indicatorGrid = new Grid { Margin = new Thickness(10, 22, 10, 20) };
		var indicatorTrack = new StackLayout { HeightRequest = 3 };
		var trackLine = new Rectangle { HeightRequest = 5 };
		trackLine.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("Gray200"));
		indicatorTrack.Add(trackLine);
		indicatorGrid.Add(indicatorTrack);

		var libraryIndicator = new Rectangle
		{
			Margin = new Thickness(5, 0, 0, 0),
			HeightRequest = 3,
			HorizontalOptions = LayoutOptions.Start,
			WidthRequest = 95
		};
		libraryIndicator.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
		libraryIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLibraryFocused"));
		indicatorGrid.Add(libraryIndicator);

		var friendsIndicator = new Rectangle
		{
			Margin = new Thickness(100, 0, 0, 0),
			HeightRequest = 3,
			HorizontalOptions = LayoutOptions.Start,
			WidthRequest = 95
		};
		friendsIndicator.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
		friendsIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFriendsFocused"));
		indicatorGrid.Add(friendsIndicator);
		bottomStack.Add(indicatorGrid);

		var collectionStack = new VerticalStackLayout
		{
			Margin = new Thickness(22, 10, 10, 0),
			AutomationId = "BottomCollectionVerticalStack"
		};

		// Games list
		var gamesStack = new VerticalStackLayout { AutomationId = "GamesVerticalStack" };
		gamesStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLibraryFocused"));
		SemanticProperties.SetDescription(gamesStack, AppStrings.Common_Items_Games);

		var gamesHeader = new HorizontalStackLayout { Spacing = 10 };
		var gamesHeaderCount = new Label { StyleClass = new List<string> { "Base_Label4" } };
		gamesHeaderCount.SetBinding(Label.TextProperty, new Binding("GamesCount"));
		gamesHeader.Add(gamesHeaderCount);
		gamesHeader.Add(new Label
		{
			StyleClass = new List<string> { "Title_Label3" },
			Text = AppStrings.PublicPages_Profile_Library
		});
		gamesStack.Add(gamesHeader);

		var gamesLayout = new FlexLayout
		{
			Direction = FlexDirection.Column,
			VerticalOptions = LayoutOptions.Start,
			Wrap = FlexWrap.Wrap
		};
		gamesLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Games"));
		BindableLayout.SetItemTemplate(gamesLayout, new DataTemplate(new GameItemTemplate { root = this }.LoadDataTemplate));
		gamesStack.Add(new Grid { gamesLayout });

		var gamesPagination = new PaginationOptions();
		gamesPagination.SetBinding(PaginationOptions.PaginationFilterProperty, new Binding("GamesPaginationFilter"));
		gamesPagination.SetDynamicResource(PaginationOptions.PrimaryProperty, "Primary");
		gamesPagination.SetBinding(PaginationOptions.RefreshCommandProperty, new Binding("RefreshCommand"));
		gamesStack.Add(gamesPagination);
		collectionStack.Add(gamesStack);

		// Friends list
		var friendsStack = new VerticalStackLayout { AutomationId = "FriendsVerticalStack" };
		friendsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFriendsFocused"));
		SemanticProperties.SetDescription(friendsStack, AppStrings.PublicPages_Profile_Friends);

		var friendsHeader = new HorizontalStackLayout { Spacing = 10 };
		var friendsHeaderCount = new Label { StyleClass = new List<string> { "Base_Label4" } };
		friendsHeaderCount.SetBinding(Label.TextProperty, new Binding("FriendsCount"));
		friendsHeader.Add(friendsHeaderCount);
		friendsHeader.Add(new Label
		{
			StyleClass = new List<string> { "Title_Label3" },
			Text = AppStrings.PublicPages_Profile_Friends
		});
		friendsStack.Add(friendsHeader);

		var friendsLayout = new FlexLayout
		{
			Margin = new Thickness(0, 15, 0, 0),
			AlignContent = FlexAlignContent.Start,
			AlignItems = FlexAlignItems.Start,
			AutomationId = "FriendsFlexLayout",
			Direction = FlexDirection.Column,
			HorizontalOptions = LayoutOptions.Fill,
			JustifyContent = FlexJustify.Start,
			VerticalOptions = LayoutOptions.Start,
			Wrap = FlexWrap.Wrap
		};
		friendsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Friends"));
		SemanticProperties.SetDescription(friendsLayout, AppStrings.PublicPages_Friends_Friends);
		BindableLayout.SetItemTemplate(friendsLayout, new DataTemplate(new FriendItemTemplate { root = this }.LoadDataTemplate));
		friendsStack.Add(friendsLayout);

		var friendsPagination = new PaginationOptions();
		friendsPagination.SetBinding(PaginationOptions.PaginationFilterProperty, new Binding("FriendsPaginationFilter"));
		friendsPagination.SetDynamicResource(PaginationOptions.PrimaryProperty, "Primary");
		friendsPagination.SetBinding(PaginationOptions.RefreshCommandProperty, new Binding("RefreshCommand"));
		friendsStack.Add(friendsPagination);
		collectionStack.Add(friendsStack);

		bottomStack.Add(collectionStack);
		ContentStack.Add(bottomStack);
		mainGrid.Add(ContentStack);

		Content = mainGrid;

		Button CreateActionButton(string automationId, string commandPath, string visibilityPath, string styleKey, string text)
		{
			var button = new Button
			{
				AutomationId = automationId,
				Style = FindStaticResource(styleKey) as Style,
				StyleClass = new List<string> { "Button1" },
				Text = text
			};
			button.SetBinding(Button.CommandProperty, new Binding(commandPath));
			button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath) { FallbackValue = "False" });
			return button;
		}

		static DataTrigger CreateFocusTrigger(string path)
		{
			var trigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding(path),
				Value = "True"
			};
			trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("Primary") });
			return trigger;
		}
	}

	/// <summary>
	/// Looks up a resource on the page, then in the application resources
	/// </summary>
	private object FindStaticResource(string key)
	{
		if (Resources.TryGetValue(key, out object value))
		{
			return value;
		}

		// Returns null when no application exists or the key is absent, so callers' `as` casts
		// leave that style or template unset.
		return Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
	}
}
