/*
 * Builds the library page's view tree in code. A left column holds search, filter and clear-filter
 * controls, the saved and suggested filter lists and a banner, and is handed to the base page as
 * its static left column. The main grid holds the paged game collection, its empty view and an
 * overlaid loading indicator.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Pages.Abstractions;
using Zendavia.ViewModels.GeForceNOW;
using Strings = Zendavia.Resources.Strings.Strings;

namespace Zendavia.Pages.GeForceNOW;

public partial class GeForceNOWLibraryPage : CoreContentPage
{
    /// <summary>
    /// Each named field is assigned before the method returns, and each is registered under its
    /// name in the page's name scope, reusing any existing scope.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.MemberNotNull("GeForceLibrary")]
    [System.Diagnostics.CodeAnalysis.MemberNotNull("LeftColumn")]
    [System.Diagnostics.CodeAnalysis.MemberNotNull("ClearFiltersButton")]
    [System.Diagnostics.CodeAnalysis.MemberNotNull("LibraryFilterScroll")]
    [System.Diagnostics.CodeAnalysis.MemberNotNull("MainCollection")]
    private void InitializeComponent()
    {
        var leftColumn = new Grid();
        var clearFiltersButton = new ContentButton();
        var libraryFilterScroll = new ScrollView();
        var mainCollection = new AdaptiveCollectionView();

        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("GeForceLibrary", this);
        if (StyleId is null)
            StyleId = "GeForceLibrary";
        nameScope.RegisterName("LeftColumn", leftColumn);
        if (leftColumn.StyleId is null)
            leftColumn.StyleId = "LeftColumn";
        nameScope.RegisterName("ClearFiltersButton", clearFiltersButton);
        if (clearFiltersButton.StyleId is null)
            clearFiltersButton.StyleId = "ClearFiltersButton";
        nameScope.RegisterName("LibraryFilterScroll", libraryFilterScroll);
        if (libraryFilterScroll.StyleId is null)
            libraryFilterScroll.StyleId = "LibraryFilterScroll";
        nameScope.RegisterName("MainCollection", mainCollection);
        if (mainCollection.StyleId is null)
            mainCollection.StyleId = "MainCollection";

        GeForceLibrary = this;
        LeftColumn = leftColumn;
        ClearFiltersButton = clearFiltersButton;
        LibraryFilterScroll = libraryFilterScroll;
        MainCollection = mainCollection;

        // Page
        SetValue(PageBase.AllowUnderShellNavProperty, true);
        AutomationId = "GeForceNOWLibrary_Page";
        SetValue(TemplatedPage.ControlTemplateProperty, FindStaticResource("PlainTemplate"));
        SetValue(CoreContentPage.PageContentColumnProperty, 1);
        SetDynamicResource(CoreContentPage.PageContentGridStyleProperty, "LibraryPageContentGrid");
        PageContentItemsLayoutOrientation = StackOrientation.Vertical;

        // Left column
        leftColumn.Margin = new Thickness(0, 0, 0, 0);
        leftColumn.SetDynamicResource(VisualElement.StyleProperty, "LibraryFilterListGrid");

        var headerStack = new VerticalStackLayout
        {
            Margin = new Thickness(25, 8, 0, 0)
        };

        var searchRow = new HorizontalStackLayout
        {
            Spacing = 4,
            VerticalOptions = LayoutOptions.Start
        };

        var searchBorder = new Border();
        searchBorder.SetValue(VisualElement.StyleProperty, FindStaticResource("GenericBorderTransparent"));

        var searchBar = new SearchBar
        {
            WidthRequest = 176
        };
        searchBar.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("Surface"));
        searchBar.SetBinding(SearchBar.TextProperty, "LibraryFilterViewModel.Query");
        searchBorder.Content = searchBar;
        searchRow.Children.Add(searchBorder);

        var openFilterButton = new ContentButton
        {
            AutomationId = "OpenFilterPopup_Button"
        };
        openFilterButton.SetBinding(ContentButton.CommandProperty, "OpenGameFilterPopupCommand");
        SemanticProperties.SetDescription(openFilterButton, Strings.UserPages_Library_FilterGames);
        ToolTipProperties.SetText(openFilterButton, Strings.UserPages_Library_FilterGames);

        var filterImage = new TintableImage
        {
            Margin = new Thickness(4),
            HeightRequest = 16,
            WidthRequest = 16,
            Source = ImageSource.FromFile("filter.png")
        };
        filterImage.SetValue(VisualElement.StyleProperty, FindStaticResource("FocusableTintableImage"));
        openFilterButton.Content = filterImage;
        searchRow.Children.Add(openFilterButton);
        headerStack.Children.Add(searchRow);

        clearFiltersButton.Margin = new Thickness(4, 5, 0, 0);
        clearFiltersButton.SetBinding(Element.AutomationIdProperty, static (GeForceNOWLibraryViewModel vm) => vm.FilterActive, stringFormat: "ClearFiltersBtn_{0}");
        clearFiltersButton.SetBinding(ContentButton.CommandProperty, "ClearFilterCommand");
        clearFiltersButton.HorizontalOptions = LayoutOptions.Start;
        clearFiltersButton.SetBinding(VisualElement.IsEnabledProperty, static (GeForceNOWLibraryViewModel vm) => vm.FilterActive);
        SemanticProperties.SetDescription(clearFiltersButton, Strings.UserPages_Library_ClearFilters);
        clearFiltersButton.VerticalOptions = LayoutOptions.Start;

        var clearFiltersGrid = new Grid
        {
            HeightRequest = 20,
            WidthRequest = 194
        };

        var clearFiltersLabel = new Label
        {
            Margin = new Thickness(0),
            AutomationId = "ClearFilters_Label",
            FontSize = 12,
            HorizontalOptions = LayoutOptions.Start,
            Text = Strings.UserPages_Library_ClearFilters,
            VerticalOptions = LayoutOptions.Center
        };
        clearFiltersLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("FocusableLabel"));
        clearFiltersLabel.StyleClass = new List<string> { "Tab_Label1" };
        clearFiltersGrid.Children.Add(clearFiltersLabel);

        var refreshImage = new TintableImage
        {
            AutomationId = "RefreshFilter_Btn",
            HeightRequest = 13,
            WidthRequest = 13,
            HorizontalOptions = LayoutOptions.End,
            Source = ImageSource.FromFile("refresh.png")
        };
        refreshImage.SetValue(VisualElement.StyleProperty, FindStaticResource("FocusableTintableImage"));
        clearFiltersGrid.Children.Add(refreshImage);

        clearFiltersButton.Content = clearFiltersGrid;
        headerStack.Children.Add(clearFiltersButton);
        leftColumn.Children.Add(headerStack);

        // Saved and suggested filter lists
        libraryFilterScroll.BackgroundColor = Colors.Transparent;
        libraryFilterScroll.HorizontalOptions = LayoutOptions.Start;
        libraryFilterScroll.SetDynamicResource(VisualElement.StyleProperty, "LibraryFilterScroll");
        libraryFilterScroll.VerticalOptions = LayoutOptions.Start;
        libraryFilterScroll.WidthRequest = 273;

        var filterStack = new VerticalStackLayout
        {
            BackgroundColor = Colors.Transparent
        };
        filterStack.SetDynamicResource(VisualElement.StyleProperty, "LibrarySideBarFilterStack");

        var savedFiltersTitle = new Label
        {
            Margin = new Thickness(0, 0, 0, 15),
            Text = Strings.UserPages_Library_MyPlaylists
        };
        savedFiltersTitle.SetBinding(VisualElement.IsVisibleProperty, static (GeForceNOWLibraryViewModel vm) => vm.HasSavedFilters);
        savedFiltersTitle.StyleClass = new List<string> { "Title_Label2" };
        filterStack.Children.Add(savedFiltersTitle);

        var savedFiltersList = new FlexLayout
        {
            Margin = new Thickness(0, 0, 0, 30),
            AutomationId = "LibraryFilters_List",
            Direction = FlexDirection.Column
        };
        savedFiltersList.SetBinding(BindableLayout.ItemsSourceProperty, static (GeForceNOWLibraryViewModel vm) => vm.SavedLibraryFilters);
        savedFiltersList.SetBinding(VisualElement.IsVisibleProperty, static (GeForceNOWLibraryViewModel vm) => vm.HasSavedFilters);
        SemanticProperties.SetDescription(savedFiltersList, Strings.UserPages_Library_MyPlaylists);
        BindableLayout.SetItemTemplate(savedFiltersList, new DataTemplate(new SavedFilterItemTemplate { root = this }.LoadDataTemplate));
        filterStack.Children.Add(savedFiltersList);

        var suggestedFiltersTitle = new Label
        {
            Margin = new Thickness(0, 0, 0, 15),
            Text = Strings.Common_Filters_SuggestedLists
        };
        suggestedFiltersTitle.SetBinding(VisualElement.IsVisibleProperty, static (GeForceNOWLibraryViewModel vm) => vm.HasSuggestedFilters);
        suggestedFiltersTitle.StyleClass = new List<string> { "Title_Label2" };
        filterStack.Children.Add(suggestedFiltersTitle);

        var suggestedFiltersList = new FlexLayout
        {
            Margin = new Thickness(0, 0, 0, 20),
            Direction = FlexDirection.Column
        };
        suggestedFiltersList.SetBinding(BindableLayout.ItemsSourceProperty, static (GeForceNOWLibraryViewModel vm) => vm.SuggestedLibraryFilters);
        suggestedFiltersList.SetBinding(VisualElement.IsVisibleProperty, static (GeForceNOWLibraryViewModel vm) => vm.HasSuggestedFilters);
        BindableLayout.SetItemTemplate(suggestedFiltersList, new DataTemplate(new SuggestedFilterItemTemplate { root = this }.LoadDataTemplate));
        filterStack.Children.Add(suggestedFiltersList);

        libraryFilterScroll.Content = filterStack;
        leftColumn.Children.Add(libraryFilterScroll);

        // Banner
        var bannerGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(new GridLength(280))),
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(280))),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.End
        };

        var bannerGradient = new LinearGradientBrush
        {
            EndPoint = new Point(0, 1)
        };
        bannerGradient.GradientStops.Add(new GradientStop { Offset = 0f, Color = Colors.Transparent });
        var primaryStop = new GradientStop { Offset = 1f };
        primaryStop.SetDynamicResource(GradientStop.ColorProperty, "Primary");
        bannerGradient.GradientStops.Add(primaryStop);
        bannerGrid.Background = bannerGradient;

        var bannerStack = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.End
        };
        bannerStack.Children.Add(new Image
        {
            Margin = new Thickness(20),
            Source = ImageSource.FromFile("geforce_now_banner.png"),
            VerticalOptions = LayoutOptions.End
        });
        bannerGrid.Children.Add(bannerStack);
        leftColumn.Children.Add(bannerGrid);

        SetValue(CoreContentPage.StaticLeftColumnProperty, leftColumn);

        // Main content
        var contentGrid = new Grid
        {
            Margin = new Thickness(0, 5, 0, 0),
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star))
        };

        mainCollection.AutomationId = "Library_Layout";
        mainCollection.SetBinding(AdaptiveCollectionView.CanLoadMoreProperty, "IncrementalDataSource.CanLoadNextPage");
        mainCollection.SetValue(AdaptiveCollectionView.ItemHeightProperty, 237d);
        mainCollection.SetValue(AdaptiveCollectionView.ItemSpacingProperty, 2d);
        mainCollection.SetValue(AdaptiveCollectionView.ItemWidthProperty, 158d);
        mainCollection.SetBinding(ItemsView.ItemsSourceProperty, static (GeForceNOWLibraryViewModel vm) => vm.LibraryGamesSource);
        mainCollection.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
        mainCollection.SetBinding(AdaptiveCollectionView.LoadMoreCommandProperty, "IncrementalDataSource.LoadNextPageCommand");
        mainCollection.SetValue(AdaptiveCollectionView.LoadMoreThresholdItemsProperty, 40);
        SemanticProperties.SetDescription(mainCollection, "GeForce");
        mainCollection.VerticalScrollBarVisibility = ScrollBarVisibility.Default;
        mainCollection.ItemTemplate = new DataTemplate(new LibraryCardTemplate { root = this }.LoadDataTemplate);

        // Empty view
        var emptyGrid = new Grid
        {
            Margin = new Thickness(0, 0, 300, 0),
            HeightRequest = 40,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        var emptyRow = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 10
        };

        var noResultsLabel = new Label
        {
            AutomationId = "NoResults_Label",
            Text = Strings.UserPages_Store_NoGames
        };
        noResultsLabel.StyleClass = new List<string> { "Base_Label3" };
        noResultsLabel.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("IncrementalDataSource.IsLoading"),
            Value = "True",
            Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
        });
        noResultsLabel.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("LibraryFilterViewModel.AnySelected"),
            Value = "True",
            Setters = { new Setter { Property = Label.TextProperty, Value = Strings.UserPages_Library_NoResultsFor } }
        });
        emptyRow.Children.Add(noResultsLabel);

        var queryLabel = new Label
        {
            LineBreakMode = LineBreakMode.TailTruncation
        };
        queryLabel.StyleClass = new List<string> { "Base_Label3" };
        queryLabel.SetBinding(Label.TextProperty, "LibraryFilterViewModel.Query", stringFormat: "'{0}'");
        queryLabel.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("IncrementalDataSource.IsLoading"),
            Value = "False",
            Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
        });
        queryLabel.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("LibraryFilterViewModel.AnySelected"),
            Value = "True",
            Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
        });
        emptyRow.Children.Add(queryLabel);

        emptyGrid.Children.Add(emptyRow);
        mainCollection.EmptyView = emptyGrid;
        contentGrid.Children.Add(mainCollection);

        // Loading indicator
        var loadingGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star)),
            HeightRequest = 600,
            InputTransparent = true,
            VerticalOptions = LayoutOptions.Start
        };

        var loadingIndicator = new ActivityIndicator
        {
            HeightRequest = 60,
            WidthRequest = 60,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IncrementalDataSource.IsLoading");
        loadingGrid.Children.Add(loadingIndicator);
        contentGrid.Children.Add(loadingGrid);

        Content = contentGrid;
    }

    private object? FindStaticResource(string key)
    {
        // Page resources win over application resources; if neither holds the key the result is
        // null.
        if (Resources.TryGetValue(key, out var value))
            return value;
        return Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
    }
}
