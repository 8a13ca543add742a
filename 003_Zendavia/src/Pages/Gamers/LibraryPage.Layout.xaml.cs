/*
 * Builds the library page's visual tree in code rather than XAML. A left column with search, a
 * clear-filters button, saved and suggested filter lists and an avatar is handed to the base page
 * as its static left column. The main content is a game collection that loads more pages as it
 * scrolls, with a loading overlay on top. Navigation hooks show or hide the filter scroll. A size
 * handler remembers the last positive width.
 */
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls.Layout;
using Zendavia.Filtering;
using Zendavia.Models.PageInformation;
using Zendavia.Pages.Abstractions;
using Zendavia.Resources.Strings;
using Zendavia.ShellViewModels;
using Zendavia.Utilities;
using Zendavia.Utilities.Observables;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Library;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
    private LibraryPage Library;
    private Grid LeftColumn;
    private Controls.ContentButton ClearFiltersButton;
    private ScrollView LibraryFilterScroll;
    private Controls.AdaptiveCollectionView MainCollection;

    /// <summary>
    /// Assigns the fields used by the navigation, size and appearing handlers, so it must run
    /// before any of them.
    /// </summary>
    private void InitializeComponent()
    {
        Library = this;
        StyleId ??= "Library";

        SetValue(PageBase.AllowUnderShellNavProperty, true);
        AutomationId = "Library_page";
        ControlTemplate = FindStaticResource<ControlTemplate>("PlainTemplate");
        PageContentColumn = 1;
        SetDynamicResource(CoreContentPage.PageContentGridStyleProperty, "LibraryPageContentGrid");
        PageContentItemsLayoutOrientation = StackOrientation.Vertical;

        LeftColumn = new Grid
        {
            StyleId = "LeftColumn",
            Margin = new Thickness(0, 60, 0, 0)
        };
        LeftColumn.SetDynamicResource(VisualElement.StyleProperty, "LibraryFilterListGrid");

        // Search and filter header
        var searchBar = new SearchBar
        {
            BackgroundColor = FindStaticResource<Color>("Surface"),
            WidthRequest = 176
        };
        searchBar.SetBinding(SearchBar.TextProperty, "LibraryFilterViewModel.Query");

        var searchBorder = new Border
        {
            Style = FindStaticResource<Style>("GenericBorderTransparent"),
            Content = searchBar
        };

        var filterIcon = new Controls.TintableImage
        {
            Margin = new Thickness(4),
            HeightRequest = 16,
            Source = ImageSource.FromFile("filter.png"),
            Style = FindStaticResource<Style>("FocusableTintableImage"),
            WidthRequest = 16
        };

        var openFilterButton = new Controls.ContentButton
        {
            AutomationId = "OpenFilterPopup_Button",
            Content = filterIcon
        };
        openFilterButton.SetBinding(Controls.ContentButton.CommandProperty, "OpenGameFilterPopupCommand");
        SemanticProperties.SetDescription(openFilterButton, Strings.UserPages_Library_FilterGames);
        ToolTipProperties.SetText(openFilterButton, Strings.UserPages_Library_FilterGames);

        var searchRow = new HorizontalStackLayout
        {
            Spacing = 4,
            VerticalOptions = LayoutOptions.Start,
            Children = { searchBorder, openFilterButton }
        };

        var clearFiltersLabel = new Label
        {
            Margin = new Thickness(0),
            AutomationId = "ClearFilters_Label",
            FontSize = 12,
            HorizontalOptions = LayoutOptions.Start,
            Style = FindStaticResource<Style>("FocusableLabel"),
            StyleClass = new List<string> { "Tab_Label1" },
            Text = Strings.UserPages_Library_ClearFilters,
            VerticalOptions = LayoutOptions.Center
        };

        var refreshIcon = new Controls.TintableImage
        {
            AutomationId = "RefreshFilter_Btn",
            HeightRequest = 13,
            HorizontalOptions = LayoutOptions.End,
            Source = ImageSource.FromFile("refresh.png"),
            Style = FindStaticResource<Style>("FocusableTintableImage"),
            WidthRequest = 13
        };

        var clearFiltersContent = new Grid
        {
            HeightRequest = 20,
            WidthRequest = 194,
            Children = { clearFiltersLabel, refreshIcon }
        };

        ClearFiltersButton = new Controls.ContentButton
        {
            StyleId = "ClearFiltersButton",
            Margin = new Thickness(4, 5, 0, 0),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Start,
            Content = clearFiltersContent
        };
        ClearFiltersButton.SetBinding(Element.AutomationIdProperty, new Binding("FilterActive", stringFormat: "ClearFiltersBtn_{0}"));
        ClearFiltersButton.SetBinding(Controls.ContentButton.CommandProperty, "ClearFilterCommand");
        ClearFiltersButton.SetBinding(VisualElement.IsEnabledProperty, "FilterActive");
        SemanticProperties.SetDescription(ClearFiltersButton, Strings.UserPages_Library_ClearFilters);

        var filterHeader = new VerticalStackLayout
        {
            Margin = new Thickness(25, 8, 0, 0),
            Children = { searchRow, ClearFiltersButton }
        };
        LeftColumn.Children.Add(filterHeader);

        // Saved and suggested filters
        var savedFiltersTitle = new Label
        {
            Margin = new Thickness(0, 0, 0, 15),
            StyleClass = new List<string> { "Title_Label2" },
            Text = Strings.UserPages_Library_MyPlaylists
        };
        savedFiltersTitle.SetBinding(VisualElement.IsVisibleProperty, "HasSavedFilters");

        var savedFiltersList = new FlexLayout
        {
            Margin = new Thickness(0, 0, 0, 30),
            AutomationId = "LibraryFilters_List",
            Direction = FlexDirection.Row
        };
        savedFiltersList.SetBinding(BindableLayout.ItemsSourceProperty, "SavedLibraryFilters");
        savedFiltersList.SetBinding(VisualElement.IsVisibleProperty, "HasSavedFilters");
        SemanticProperties.SetDescription(savedFiltersList, Strings.UserPages_Library_MyPlaylists);
        BindableLayout.SetItemTemplate(savedFiltersList, new DataTemplate(new SavedFilterTemplate { root = this }.LoadDataTemplate));

        var suggestedFiltersTitle = new Label
        {
            Margin = new Thickness(0, 0, 0, 15),
            StyleClass = new List<string> { "Title_Label2" },
            Text = Strings.UserPages_Library_KuratedPlaylists
        };
        suggestedFiltersTitle.SetBinding(VisualElement.IsVisibleProperty, "HasSuggestedFilters");

        var suggestedFiltersList = new FlexLayout
        {
            Margin = new Thickness(0, 0, 0, 20),
            Direction = FlexDirection.Row
        };
        suggestedFiltersList.SetBinding(BindableLayout.ItemsSourceProperty, "SuggestedLibraryFilters");
        suggestedFiltersList.SetBinding(VisualElement.IsVisibleProperty, "HasSuggestedFilters");
        BindableLayout.SetItemTemplate(suggestedFiltersList, new DataTemplate(new SuggestedFilterTemplate { root = this }.LoadDataTemplate));

        var filterStack = new VerticalStackLayout
        {
            BackgroundColor = Colors.Transparent,
            Children = { savedFiltersTitle, savedFiltersList, suggestedFiltersTitle, suggestedFiltersList }
        };
        filterStack.SetDynamicResource(VisualElement.StyleProperty, "LibrarySideBarFilterStack");

        LibraryFilterScroll = new ScrollView
        {
            StyleId = "LibraryFilterScroll",
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Start,
            WidthRequest = 273,
            Content = filterStack
        };
        LibraryFilterScroll.SetDynamicResource(VisualElement.StyleProperty, "LibraryFilterScroll");
        LeftColumn.Children.Add(LibraryFilterScroll);

        // Avatar
        var avatarBackground = new Image { Aspect = Aspect.Fill };
        avatarBackground.SetBinding(Image.SourceProperty, "AvatarBackgroundImage");

        var avatarEllipse = new Ellipse();
        avatarEllipse.SetDynamicResource(VisualElement.StyleProperty, "StoreAvatarEllipse");

        var avatarImage = new Image();
        avatarImage.SetDynamicResource(VisualElement.StyleProperty, "StoreAvatarImage");
        avatarImage.SetBinding(Image.SourceProperty, new Binding("Skin.Avatar",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(GamerShellViewModel))));

        var avatarName = new Label
        {
            Margin = new Thickness(0, 20, 0, 0),
            FontFamily = "MontyMedium",
            HorizontalOptions = LayoutOptions.Center
        };
        avatarName.SetBinding(Label.TextProperty, "AvatarName");

        var avatarGrid = new Grid
        {
            Children =
            {
                avatarBackground,
                avatarEllipse,
                new VerticalStackLayout { Children = { avatarImage, avatarName } }
            }
        };
        avatarGrid.SetDynamicResource(VisualElement.StyleProperty, "StoreAvatarGrid");
        LeftColumn.Children.Add(avatarGrid);

        SetValue(CoreContentPage.StaticLeftColumnProperty, LeftColumn);

        // Empty view
        var emptyLabel = new Label
        {
            LineBreakMode = LineBreakMode.TailTruncation,
            StyleClass = new List<string> { "Base_Label3" }
        };
        emptyLabel.SetBinding(Label.TextProperty, "LibraryFilterViewModel.QueryDisplay");

        var notLoadingTrigger = new DataTrigger(typeof(Label))
        {
            Binding = new Binding("IncrementalDataSource.IsLoading"),
            Value = "False"
        };
        notLoadingTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
        emptyLabel.Triggers.Add(notLoadingTrigger);

        var anySelectedTrigger = new DataTrigger(typeof(Label))
        {
            Binding = new Binding("LibraryFilterViewModel.AnySelected"),
            Value = "True"
        };
        anySelectedTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        emptyLabel.Triggers.Add(anySelectedTrigger);

        var emptyView = new Grid
        {
            Margin = new Thickness(0, 0, 300, 0),
            HeightRequest = 40,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Children =
            {
                new HorizontalStackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Spacing = 5,
                    Children = { emptyLabel }
                }
            }
        };

        // Games collection
        MainCollection = new Controls.AdaptiveCollectionView
        {
            StyleId = "MainCollection",
            AutomationId = "Library_Games_Collection",
            ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset,
            VerticalScrollBarVisibility = ScrollBarVisibility.Default,
            ItemTemplate = new DataTemplate(new LibraryGameTemplate { root = this }.LoadDataTemplate),
            EmptyView = emptyView
        };
        MainCollection.SetBinding(Controls.AdaptiveCollectionView.CanLoadMoreProperty, "IncrementalDataSource.CanLoadNextPage");
        MainCollection.SetValue(Controls.AdaptiveCollectionView.ItemHeightProperty, 237d);
        MainCollection.SetValue(Controls.AdaptiveCollectionView.ItemSpacingProperty, 2d);
        MainCollection.SetValue(Controls.AdaptiveCollectionView.ItemWidthProperty, 158d);
        MainCollection.SetBinding(ItemsView.ItemsSourceProperty, "LibraryGamesSource");
        MainCollection.SetBinding(Controls.AdaptiveCollectionView.LoadMoreCommandProperty, "IncrementalDataSource.LoadNextPageCommand");
        MainCollection.SetValue(Controls.AdaptiveCollectionView.LoadMoreThresholdItemsProperty, 40);

        // Loading overlay
        var loadingIndicator = new ActivityIndicator
        {
            HeightRequest = 60,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 60
        };
        loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IncrementalDataSource.IsLoading");

        var loadingOverlay = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star) },
            HeightRequest = 600,
            InputTransparent = true,
            RowDefinitions = { new RowDefinition(GridLength.Star) },
            VerticalOptions = LayoutOptions.Start,
            Children = { loadingIndicator }
        };

        var contentGrid = new Grid
        {
            Margin = new Thickness(0, 60, 0, 0),
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star) },
            RowDefinitions = { new RowDefinition(GridLength.Star) },
            Children = { MainCollection, loadingOverlay }
        };

        Content = contentGrid;
    }

    private T FindStaticResource<T>(string key)
    {
        // As a StaticResource would: the page's own resources (CoreContentPage's control templates)
        // first, then the application's. A missing key leaves value null; for a value type such as
        // Color the cast then throws.
        if (!Resources.TryGetValue(key, out var value))
            Application.Current?.Resources.TryGetValue(key, out value);
        return (T)value;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        LibraryFilterScroll.IsVisible = true;
        if (BindingContext is LibraryViewModel vm &&
            WeakReferenceMessenger.Default.IsRegistered<FilterPopoverClosedMessage>(vm))
        {
            WeakReferenceMessenger.Default.Unregister<FilterPopoverClosedMessage>(vm);
        }

        base.OnNavigatedTo(args);

        // On return from a Community Toolkit popup, the page-information request below is skipped.
        if (args.WasPreviousPageACommunityToolkitPopupPage()) return;
        _pageInformationService.RequestShowAsync(this, false);
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        LibraryFilterScroll.IsVisible = false;
        base.OnNavigatedFrom(args);
    }

    private double _columnWidth;

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // Zero or negative widths are not stored; for example, after 1200 then 0, the collection's
        // WidthRequest is pinned to 1200.
        if (width <= 0)
        {
            if (_columnWidth > 0)
                MainCollection.WidthRequest = _columnWidth;
            return;
        }

        _columnWidth = width;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Replaces the "MainCollection" StyleId set during construction each time the page
        // appears.
        MainCollection.StyleId = AutomationIdConstants.LibraryGamesCollection;
    }
}
