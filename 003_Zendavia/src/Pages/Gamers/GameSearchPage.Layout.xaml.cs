/*
 * Builds the game search page in code: a back button, two source tabs, a results area for Zendavia
 * games and one for IGDB games, and a loading overlay on top. Every binding names a
 * GameSearchViewModel property, so the page's binding context is expected to be that view model.
 * Each tab sends SetFocusCommand with its index, and each results area is visible while its focus
 * flag is true. Style lookups go through FindStaticResource, and named elements are registered in
 * the page's name scope.
 */
using System.Collections.Generic;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages.Gamers
{
	[XamlFilePath("Pages\\Gamers\\GameSearchPage.xaml")]
	public partial class GameSearchPage : CoreContentPage
	{
		private Style GameSearchPageContentGrid;
		private ContentButton BackButton;
		private Grid ZendaviaGamesStack;
		private AdaptiveCollectionView ZendaviaGamesCollection;
		private VerticalStackLayout IGDBGamesStack;
		private FlexLayout IGDBGames;

		/// <summary>
		/// An existing name scope is reused. Any missing static style key throws here before
		/// Content is set. The overlay spans all three rows with ZIndex 1, so it covers the page
		/// while IsBusy is true. Zendavia paging binds under IncrementalDataSource and asks for
		/// more when 40 items remain.
		/// </summary>
		private void InitializeComponent()
		{
			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);

			ControlTemplate = (ControlTemplate)FindStaticResource("PlainTemplate");
			SetValue(PageContentColumnProperty, 1);
			SetDynamicResource(PageContentGridStyleProperty, "GameSearchPageContentGrid");
			PageContentItemsLayoutOrientation = StackOrientation.Vertical;
			SetValue(PageContentRowProperty, 1);

			GameSearchPageContentGrid = new Style(typeof(Grid))
			{
				Setters =
				{
					new Setter { Property = Grid.RowDefinitionsProperty, Value = new RowDefinitionCollection(new RowDefinition(GridLength.Star)) },
					new Setter { Property = Grid.ColumnDefinitionsProperty, Value = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)) }
				}
			};
			nameScope.RegisterName(nameof(GameSearchPageContentGrid), GameSearchPageContentGrid);
			Resources.Add(GameSearchPageContentGrid);

			var rootGrid = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star))
			};

			// Back button
			BackButton = new ContentButton
			{
				Margin = new Thickness(18, 0, 0, 0),
				AutomationId = "Back_Btn",
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				WidthRequest = 70
			};
			RegisterElementName(nameScope, nameof(BackButton), BackButton);
			Grid.SetRow(BackButton, 0);
			BackButton.SetBinding(ContentButton.CommandProperty, nameof(GameSearchViewModel.BackCommand));
			SemanticProperties.SetDescription(BackButton, Strings.Common_Actions_Back);

			var backArrow = new TintableImage
			{
				HeightRequest = 25,
				Source = ImageSource.FromFile("back_arrow.png"),
				Style = (Style)FindStaticResource("FocusableTintableImage_Light"),
				WidthRequest = 25
			};
			var backLabel = new Label
			{
				Style = (Style)FindStaticResource("FocusableLabel_Light"),
				Text = Strings.Common_Actions_Back,
				VerticalOptions = LayoutOptions.Center
			};
			BackButton.Content = new HorizontalStackLayout { Children = { backArrow, backLabel } };
			rootGrid.Children.Add(BackButton);

			// Source tabs
			var tabs = new HorizontalStackLayout
			{
				Margin = new Thickness(18, 10, 0, 0),
				HorizontalOptions = LayoutOptions.Center,
				Spacing = 25
			};
			Grid.SetRow(tabs, 1);
			tabs.Children.Add(CreateFocusTab(0, Strings.Common_AppName, nameof(GameSearchViewModel.IsZendaviaFocus)));
			tabs.Children.Add(CreateFocusTab(1, "IGDB", nameof(GameSearchViewModel.IsIgdbFocus)));
			rootGrid.Children.Add(tabs);

			// Results
			var resultsGrid = new Grid { Margin = new Thickness(15, 10, 0, 0) };
			Grid.SetRow(resultsGrid, 2);

			ZendaviaGamesStack = new Grid
			{
				Margin = new Thickness(15, 0, 0, 0),
				MinimumHeightRequest = 200,
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star))
			};
			RegisterElementName(nameScope, nameof(ZendaviaGamesStack), ZendaviaGamesStack);
			ZendaviaGamesStack.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.IsZendaviaFocus));

			var zendaviaHeader = new VerticalStackLayout();
			Grid.SetRow(zendaviaHeader, 0);

			var searchResultsLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 10),
				AutomationId = "SearchResults_Label",
				StyleClass = new List<string> { "Title_Label5" }
			};
			searchResultsLabel.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.ShowZendaviaHeader));
			var searchStringSpan = CreateResultSpan();
			searchStringSpan.SetBinding(Span.TextProperty, nameof(GameSearchViewModel.SearchString));
			var resultsCountSpan = CreateResultSpan();
			resultsCountSpan.SetBinding(Span.TextProperty, nameof(GameSearchViewModel.ZendaviaResultsCount));
			searchResultsLabel.FormattedText = new FormattedString
			{
				Spans =
				{
					CreateResultSpan(Strings.UserPages_GameSearchPage_SearchResultsFor),
					searchStringSpan,
					CreateResultSpan(" "),
					resultsCountSpan,
					CreateResultSpan(" "),
					CreateResultSpan(Strings.Common_Items_Games)
				}
			};
			zendaviaHeader.Children.Add(searchResultsLabel);

			var zendaviaNoResultsLabel = new Label { StyleClass = new List<string> { "Title_Label5" } };
			zendaviaNoResultsLabel.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.ShowZendaviaNoResults));
			var noResultsSpan = new Span();
			noResultsSpan.SetBinding(Span.TextProperty, new Binding(nameof(GameSearchViewModel.SearchString), stringFormat: Strings.PublicPages_GameSearch_NoResults));
			zendaviaNoResultsLabel.FormattedText = new FormattedString { Spans = { noResultsSpan } };
			zendaviaHeader.Children.Add(new HorizontalStackLayout { Children = { zendaviaNoResultsLabel } });
			ZendaviaGamesStack.Children.Add(zendaviaHeader);

			var zendaviaGamesGrid = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star))
			};
			Grid.SetRow(zendaviaGamesGrid, 1);

			ZendaviaGamesCollection = new AdaptiveCollectionView
			{
				Margin = new Thickness(0, 10, 0, 25),
				ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset,
				VerticalScrollBarVisibility = ScrollBarVisibility.Default
			};
			RegisterElementName(nameScope, nameof(ZendaviaGamesCollection), ZendaviaGamesCollection);
			Grid.SetRow(ZendaviaGamesCollection, 0);
			ZendaviaGamesCollection.SetBinding(AdaptiveCollectionView.CanLoadMoreProperty, "IncrementalDataSource.CanLoadNextPage");
			ZendaviaGamesCollection.SetValue(AdaptiveCollectionView.ItemHeightProperty, 180d);
			ZendaviaGamesCollection.SetValue(AdaptiveCollectionView.ItemSpacingProperty, 2d);
			ZendaviaGamesCollection.SetValue(AdaptiveCollectionView.ItemWidthProperty, 120d);
			ZendaviaGamesCollection.SetBinding(ItemsView.ItemsSourceProperty, nameof(GameSearchViewModel.ZendaviaGamesSource));
			ZendaviaGamesCollection.SetBinding(AdaptiveCollectionView.LoadMoreCommandProperty, "IncrementalDataSource.LoadNextPageCommand");
			ZendaviaGamesCollection.SetValue(AdaptiveCollectionView.LoadMoreThresholdItemsProperty, 40);

			var zendaviaGameTemplate = new DataTemplate();
			var zendaviaGameTemplateLoader = new ZendaviaGameCardTemplate { root = this };
			zendaviaGameTemplateLoader.parentValues = new object[] { zendaviaGameTemplate, ZendaviaGamesCollection, zendaviaGamesGrid, ZendaviaGamesStack, resultsGrid, rootGrid, this };
			zendaviaGameTemplate.LoadTemplate = zendaviaGameTemplateLoader.LoadDataTemplate;
			ZendaviaGamesCollection.ItemTemplate = zendaviaGameTemplate;

			zendaviaGamesGrid.Children.Add(ZendaviaGamesCollection);
			ZendaviaGamesStack.Children.Add(zendaviaGamesGrid);
			resultsGrid.Children.Add(ZendaviaGamesStack);

			IGDBGamesStack = new VerticalStackLayout { Margin = new Thickness(15, 0, 0, 0) };
			RegisterElementName(nameScope, nameof(IGDBGamesStack), IGDBGamesStack);
			IGDBGamesStack.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.IsIgdbFocus));

			var igdbHeaderLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 10),
				FontSize = 14,
				StyleClass = new List<string> { "Title_Label5" },
				Text = Strings.PublicPages_GameSearch_IgdbGames
			};
			igdbHeaderLabel.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.ShowIgdbHeader));

			var igdbNoResultsLabel = new Label
			{
				FontSize = 14,
				LineBreakMode = LineBreakMode.TailTruncation,
				MaximumWidthRequest = 700,
				StyleClass = new List<string> { "Title_Label5" }
			};
			igdbNoResultsLabel.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.ShowIgdbNoResults));
			igdbNoResultsLabel.SetBinding(Label.TextProperty, new Binding(nameof(GameSearchViewModel.SearchString), stringFormat: Strings.UserPages_GameSearchPage_NoResultsForIGDBFmt));
			IGDBGamesStack.Children.Add(new HorizontalStackLayout { Children = { igdbHeaderLabel, igdbNoResultsLabel } });

			IGDBGames = new FlexLayout
			{
				Margin = new Thickness(0, 10, 0, 0),
				AlignContent = FlexAlignContent.End,
				AlignItems = FlexAlignItems.End,
				Direction = FlexDirection.Row,
				HorizontalOptions = LayoutOptions.Start,
				Wrap = FlexWrap.Wrap
			};
			RegisterElementName(nameScope, nameof(IGDBGames), IGDBGames);
			IGDBGames.SetBinding(BindableLayout.ItemsSourceProperty, nameof(GameSearchViewModel.IgdbGames));

			var igdbGameTemplate = new DataTemplate();
			var igdbGameTemplateLoader = new IgdbGameCardTemplate { root = this };
			igdbGameTemplateLoader.parentValues = new object[] { igdbGameTemplate, IGDBGames, IGDBGamesStack, resultsGrid, rootGrid, this };
			igdbGameTemplate.LoadTemplate = igdbGameTemplateLoader.LoadDataTemplate;
			BindableLayout.SetItemTemplate(IGDBGames, igdbGameTemplate);

			IGDBGamesStack.Children.Add(IGDBGames);
			resultsGrid.Children.Add(IGDBGamesStack);
			rootGrid.Children.Add(resultsGrid);

			// Loading overlay
			var loadingOverlay = new Grid
			{
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				ZIndex = 1
			};
			Grid.SetRowSpan(loadingOverlay, 3);
			Grid.SetColumnSpan(loadingOverlay, 2);
			loadingOverlay.SetDynamicResource(BackgroundColorProperty, "Foundation");
			loadingOverlay.SetBinding(IsVisibleProperty, nameof(GameSearchViewModel.IsBusy));
			SemanticProperties.SetDescription(loadingOverlay, Strings.Common_Actions_Loading);

			var loadingAnimation = new Image();
			loadingAnimation.SetBinding(Image.IsAnimationPlayingProperty, nameof(GameSearchViewModel.IsBusy));
			loadingAnimation.SetDynamicResource(StyleProperty, "FullPageLoadAnimation");
			loadingOverlay.Children.Add(loadingAnimation);
			rootGrid.Children.Add(loadingOverlay);

			Content = rootGrid;
		}

		private VerticalStackLayout CreateFocusTab(int focusIndex, string text, string isFocusedPath)
		{
			var tabLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)FindStaticResource("FocusableLabel"),
				StyleClass = new List<string> { "Tab_Label2" },
				Text = text
			};
			// While the focus flag is true, the label takes the Primary dynamic resource as its
			// text color.
			tabLabel.Triggers.Add(new DataTrigger(typeof(Label))
			{
				Binding = new Binding(isFocusedPath),
				Value = "True",
				Setters = { new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("Primary") } }
			});

			var tabButton = new ContentButton
			{
				BackgroundColor = Colors.Transparent,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Center,
				Content = tabLabel
			};
			tabButton.SetBinding(ContentButton.CommandProperty, nameof(GameSearchViewModel.SetFocusCommand));
			// The parameter is 0 for the Zendavia tab and 1 for the IGDB tab.
			tabButton.SetValue(ContentButton.CommandParameterProperty, focusIndex);

			var underline = new Rectangle
			{
				HeightRequest = 2,
				HorizontalOptions = LayoutOptions.Fill,
				Stroke = Brush.White
			};
			underline.SetBinding(IsVisibleProperty, isFocusedPath);

			return new VerticalStackLayout { Spacing = 5, Children = { tabButton, underline } };
		}

		/// <summary>
		/// With null text, Text stays unset so a binding can fill it; fixed pieces such as " " pass
		/// their text.
		/// </summary>
		private static Span CreateResultSpan(string text = null)
		{
			var span = new Span
			{
				FontFamily = "MontyMedium",
				FontSize = 14,
				TextColor = Colors.White
			};
			if (text != null)
			{
				span.Text = text;
			}
			return span;
		}

		private static void RegisterElementName(INameScope nameScope, string name, Element element)
		{
			nameScope.RegisterName(name, element);
			// A StyleId that is already set is kept.
			if (element.StyleId == null)
			{
				element.StyleId = name;
			}
		}

		/// <summary>
		/// The page's resources are checked before the application's; if there is no application,
		/// or neither has the key, this throws.
		/// </summary>
		private object FindStaticResource(string key)
		{
			if (Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}

		/// <summary>
		/// Item template of the Zendavia results: the public game card (the game's cover; a tap opens
		/// its details through the card's own NavigateToGameDetailsCommand).
		/// </summary>
		private sealed class ZendaviaGameCardTemplate
		{
			/// <summary>
			/// The page sets these fields, but LoadDataTemplate does not read them.
			/// </summary>
			internal GameSearchPage root = null!;
			internal object[] parentValues = [];

			internal object LoadDataTemplate()
			{
				var card = new Zendavia.Templates.ContentViews.PublicGameCard();
				card.SetBinding(ToolTipProperties.TextProperty, "Name");
				card.SetBinding(SemanticProperties.DescriptionProperty, "Name");
				return card;
			}
		}

		/// <summary>
		/// Item template of the IGDB results: cover and name; IGDB games have no details page here.
		/// </summary>
		private sealed class IgdbGameCardTemplate
		{
			internal GameSearchPage root = null!;
			internal object[] parentValues = [];

			internal object LoadDataTemplate()
			{
				// Covers are cropped to 120 by 160, and names are truncated at the same 120 width.
				var cover = new Image { Aspect = Aspect.AspectFill, HeightRequest = 160, WidthRequest = 120 };
				cover.SetBinding(Image.SourceProperty, "Cover");

				var name = new Label { LineBreakMode = LineBreakMode.TailTruncation, MaximumWidthRequest = 120 };
				name.SetBinding(Label.TextProperty, "Name");

				return new VerticalStackLayout { Margin = new Thickness(0, 0, 4, 4), Children = { cover, name } };
			}
		}
	}
}
