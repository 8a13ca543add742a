/*
 * Builds the gamer-facing shell. The constructor clears the shell's items and adds Home, then
 * appends Library, Streaming, Kollections and Apps, plus an AI item only when the current family
 * role has Kai access; each item holds a page resolved from the service provider. For the same
 * entries it fills the Navbar grid with flyout controls and divider borders placed in the columns
 * it creates. The shell also hands its toast and overlay grid to the view model and overlay
 * service, focuses the search bar when search opens, clears overlays after each navigation and
 * shows the version label only on the login page.
 */
using Zendavia.Analytics;
using Zendavia.Controls;
using Zendavia.Controls.CustomControls;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.ViewModels;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Shapes;
using SimpleToolkit.SimpleShell;
using System.ComponentModel;
using Zendavia.Windowing;

namespace Zendavia.Shells;

public partial class GamerAppShell : AppShellBase
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IUserSession _userSession;
    /// <summary>
    /// These hold the ShellContent objects created in InitializeShellStructure and BuildNavbar;
    /// _aiSearchContent is filled even when the AI item is never added to Items.
    /// </summary>
    private ShellContent? _homeContent;
    private ShellContent? _libraryContent;
    private ShellContent? _streamingLibraryContent;
    private ShellContent? _kollectionContent;
    private ShellContent? _organizationHubContent;
    private ShellContent? _aiSearchContent;

    /// <summary>
    /// Reads whatever HomeNavButton holds, which InitializeShellStructure sets to the Home item it
    /// creates.
    /// </summary>
    public FlyoutItem HomeFlyoutItem => HomeNavButton.Item;

    public GamerAppShell(
        ShellViewModels.GamerShellViewModel viewModel,
        ShellInitializationContext ctx,
        ISmartLayoutService smartLayoutService,
        IServiceProvider serviceProvider,
        IUserSession userSession) : base(viewModel, ctx)
    {
        _serviceProvider = serviceProvider;
        _userSession = userSession;

        InitializeComponent();
        // Set before the navbar is built, so the command bindings on the code-created flyout
        // controls resolve against this view model once those controls join the visual tree.
        BindingContext = viewModel;

        // Must run before BuildNavbar: it calls Items.Clear(), so running it afterwards would
        // remove every navbar item that BuildNavbar appended.
        InitializeShellStructure();
        BuildNavbar();

        // Wire global toast to ViewModel
        ViewModel.SetToast(GlobalToast);
        Presenter = ScaledPresenter;
        // Places the navigation host in row 0 and lets it span two rows of its parent grid.
        NavigationHost.SetValue(Microsoft.Maui.Controls.Grid.RowProperty, 0);
        NavigationHost.SetValue(Microsoft.Maui.Controls.Grid.RowSpanProperty, 2);

        // Watch this shell's ViewModel directly.
        viewModel.PropertyChanged += OnViewModelPropertyChanged;

        OverlayService = smartLayoutService;

        // OverlayService is assigned first because the registration goes through it, storing
        // SmartOverlay under this shell's Identifier.
        OverlayService.RegisterLayout(Identifier, SmartOverlay);
    }

    private async void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Focus moves only when search becomes open, not when it closes, and only inside a
        // ZendaviaWindow.
        if (e.PropertyName == nameof(ViewModel.SearchOpened) && ViewModel.SearchOpened
            && Window is ZendaviaWindow zendaviaWindow)
        {
            // The result of TryFocusAsync is not checked, so a failed focus attempt leaves focus
            // where it was.
            await zendaviaWindow.FocusManager.TryFocusAsync(ShellSearchBar.SearchTarget);
        }
    }

    private void InitializeShellStructure()
    {
        Items.Clear();

        var homeNavTitle = Strings.Common_Navigation_Home;
        // Home gets width 65 while the navbar items use 140. Its style comes from a dynamic
        // resource, so it follows any later change to the "UserHomeFlyout" resource.
        var homeItem = new SolrelioFlyoutItem
        {
            Title = homeNavTitle,
            Key = NavigationPageName.Hub,
            Width = 65
        };

        homeItem.SetDynamicResource(Microsoft.Maui.Controls.NavigableElement.StyleProperty, "UserHomeFlyout");

        _homeContent = CreateShellContent<HomePage>();
        homeItem.Items.Add(_homeContent);
        Items.Add(homeItem);

        // Back the top navbar Home button with this FlyoutItem
        HomeNavButton.Item = homeItem;
    }

    private void BuildNavbar()
    {
        // A missing family role counts as no Kai access. The role is read only here, so the AI
        // entry reflects the role at the moment the shell is built.
        var isKaiSubscriptionRole = _userSession.CurrentFamilyRole?.HasKaiAccess ?? false;
     
        Navbar.Children.Clear();
        Navbar.ColumnDefinitions.Clear();
 
        // Each tuple carries what AddNavbarControl needs: the item, the visible title, the flyout
        // width, the automation id and the screen-reader description.
        var navEntries = new List<(SolrelioFlyoutItem Item, string Title, double Width, string AutoId, string Description)>();
 
        // Library
        var libraryTitle = Strings.Common_Navigation_Library;
        var libraryItem = new SolrelioFlyoutItem
        {
            Title = libraryTitle,
            Key = NavigationPageName.Library,
            Width = 140
        };
        ToolTipProperties.SetText(libraryItem, libraryTitle);
 
        _libraryContent = CreateShellContent<LibraryPage>();
        libraryItem.Items.Add(_libraryContent);
 
        Items.Add(libraryItem);
 
        navEntries.Add((libraryItem, libraryTitle, 140, "Library_Nav", libraryTitle));
 
        // Streaming
        var streamTitle = Strings.Common_Navigation_Stream;
        var streamItem = new SolrelioFlyoutItem
        {
            Title = streamTitle,
            Key = NavigationPageName.StreamingLibrary,
            Width = 140
        };
 
        ToolTipProperties.SetText(streamItem, streamTitle);
 
        _streamingLibraryContent = CreateShellContent<StreamingLibraryPage>();
        streamItem.Items.Add(_streamingLibraryContent);
        
        Items.Add(streamItem);
        navEntries.Add((streamItem, streamTitle, 140, "StreamingLibrary_Nav", "StreamingLibrary"));
 
        // Kollections
        var collectionsTitle = Zendavia.Resources.Strings.Strings.UserPages_Home_Kollections;
        var collectionsItem = new SolrelioFlyoutItem
        {
            Title = collectionsTitle,
            Key = NavigationPageName.Kollections,
            Width = 140
        };
 
        ToolTipProperties.SetText(collectionsItem, collectionsTitle);
 
        _kollectionContent = CreateShellContent<KollectionPage>();
        collectionsItem.Items.Add(_kollectionContent);

        Items.Add(collectionsItem);
        navEntries.Add((collectionsItem, collectionsTitle, 130, "Kollections_Nav", collectionsTitle));
 
        // Apps
        var appsTitle = Strings.Common_Navigation_Apps;
        var appsItem = new SolrelioFlyoutItem
        {
            Title = appsTitle,
            Key = NavigationPageName.PartnerApps,
            Width = 140
        };
 
        ToolTipProperties.SetText(appsItem, appsTitle);
 
        _organizationHubContent = CreateShellContent<OrganizationHubPage>();
        appsItem.Items.Add(_organizationHubContent);  
 
        Items.Add(appsItem);
        navEntries.Add((appsItem, appsTitle, 140, "Apps_Nav", appsTitle));

        // Kai AI
        var kaiItem = new SolrelioFlyoutItem
        {
            Title = "AI",
            Key = NavigationPageName.AiChat,
            Width = 140
        };

        _aiSearchContent = CreateShellContent<AISearchPage>();
        kaiItem.Items.Add(_aiSearchContent);
        
        // kaiIndex ends up as the number of Star columns: 4 for the four entries, or 5 when the AI
        // control needs a column of its own.
        var kaiIndex = navEntries.Count;
        
        if (isKaiSubscriptionRole)
        {
            kaiIndex = navEntries.Count + 1;
            Items.Add(kaiItem);
        }
        
        // Build columns: each nav entry gets a Star column,
        // with a divider column (Auto) between adjacent entries.
        for (int i = 0; i < kaiIndex; i++)
        {
            Navbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            if (i < kaiIndex - 1)
            {
                Navbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }
        }
 
        var col = 0;
        // Looked up in the shell's resources first, then in the application's; it is null if
        // neither has it.
        var dividerStyle = GetResource<Microsoft.Maui.Controls.Style>("FlyoutDividerStyle");
 
        for (int i = 0; i < navEntries.Count; i++)
        {
            var entry = navEntries[i];
 
            AddNavbarControl(entry.Item, entry.Title, entry.Width, entry.AutoId, entry.Description, col);
            col++;
 
            // Add divider between entries, and after the last one
            // when Kai also follows
            bool isLast = i == navEntries.Count - 1;
            // Trace with Kai: entries go to columns 0, 2, 4 and 6, dividers to 1, 3, 5 and 7, and
            // col finishes at 8 for the AI control. Without Kai, the last entry gets no divider
            // and col stops at 7.
            if (!isLast || isKaiSubscriptionRole)
            {
                AddDivider(dividerStyle, col);
                col++;
            }
        }
 
        // Add Kai control at the end
        var kaiControl = new CustomNormalFlyout
        {
            AutomationId = "AI_Nav",
            FlyoutWidth = 140,
            Item = kaiItem
        };
        // Unlike the other entries, the AI control takes its title from Skin.Name on the inherited
        // binding context rather than a fixed string, and it has no StackDepth binding.
        kaiControl.SetBinding(CustomNormalFlyout.IsCheckedProperty,
            new Binding("IsChecked", source: kaiItem));
        kaiControl.SetBinding(CustomNormalFlyout.TitleProperty,
            new Binding("Skin.Name"));
        kaiControl.SetBinding(CustomNormalFlyout.CommandProperty,
            new Binding(nameof(ViewModel.SelectFlyoutCommand)));
        SemanticProperties.SetDescription(kaiControl, "AI");
 
        // The control is built either way, but without Kai access it is never added to the navbar
        // and no column was reserved for it.
        if(!isKaiSubscriptionRole) return;
        
        Microsoft.Maui.Controls.Grid.SetColumn(kaiControl, col);
        Navbar.Children.Add(kaiControl);
    }

    private ShellContent CreateShellContent<TPage>() where TPage : Microsoft.Maui.Controls.Page
        => new()
        {
            // The page is resolved as soon as the shell is built, not on first visit.
            // GetRequiredService throws if the page type is not registered.
            Content = _serviceProvider.GetRequiredService<TPage>()
        };

    /// <summary>
    /// Unlike CreateShellContent, this wraps the factory in a DataTemplate, so the page is created
    /// only when the shell needs the content.
    /// </summary>
    private ShellContent CreateCachedShellContent(Func<Microsoft.Maui.Controls.Page> pageFactory)
    => new()
    {
        ContentTemplate = new DataTemplate(() => pageFactory())
    };

    private TPage GetOrCreatePage<TPage>(ref TPage? field) where TPage : Microsoft.Maui.Controls.Page
        => field ??= _serviceProvider.GetRequiredService<TPage>();

    private void AddNavbarControl(SolrelioFlyoutItem item, string title, double width, string autoId, string description, int col)
    {
        var control = new CustomNormalFlyout
        {
            Title = title,
            AutomationId = autoId,
            FlyoutWidth = width,
            Item = item
        };
        // Selection state comes from the flyout item itself, so the control shows as checked
        // whenever the shell marks that item checked.
        control.SetBinding(CustomNormalFlyout.IsCheckedProperty,
            new Binding("IsChecked", source: item));
        control.SetBinding(CustomNormalFlyout.StackDepthProperty,
            new Binding("StackDepth", source: this));
        // No source is given, so this binds to the control's inherited BindingContext, the shell
        // view model, once the control is inside Navbar.
        control.SetBinding(CustomNormalFlyout.CommandProperty,
            new Binding(nameof(ViewModel.SelectFlyoutCommand)));
        SemanticProperties.SetDescription(control, description);

        Microsoft.Maui.Controls.Grid.SetColumn(control, col);
        Navbar.Children.Add(control);
    }

    private void AddDivider(Microsoft.Maui.Controls.Style? style, int col)
    {
        // With no style, no divider is added and its Auto column stays empty, so it takes no
        // width.
        if (style == null) return;
 
        var divider = new Microsoft.Maui.Controls.Border { Style = style };
        Microsoft.Maui.Controls.Grid.SetColumn(divider, col);
        Navbar.Children.Add(divider);
    }
    
    private T? GetResource<T>(string key) where T : class
    {
        // A key found here with the wrong type yields null; the application resources are not
        // checked in that case.
        if (Resources.TryGetValue(key, out var resource))
            return resource as T;

        if (Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out var appResource) == true)
            return appResource as T;

        return default;
    }

    public new ShellViewModels.GamerShellViewModel ViewModel =>
        (ShellViewModels.GamerShellViewModel)base.ViewModel;
    public Microsoft.Maui.Controls.Grid NavigationOverlay => NavigationOverlay_Internal;

    protected override void OnNavigated(ShellNavigatedEventArgs args)
    {
        base.OnNavigated(args);

        // Both the selected media and any overlay children are reset after every navigation, so
        // content opened on one page does not remain over the next.
        GameMediaPopup.SelectedMedia = null;

        SmartOverlay.Children.Clear();
    }

    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // VersionLabel is a XAML element, so it is null until InitializeComponent has run;
        // property changes raised before then are ignored.
        if (propertyName != SimpleShell.CurrentPageProperty.PropertyName || VersionLabel is null) return;

        if (CurrentPage is not LoginPage loginPage)
        {
            VersionLabel.BindingContext = null;
            VersionLabel.IsVisible = false;
            return;
        }

        // The label shares the login page's binding context, so its bindings read from that page's
        // view model.
        VersionLabel.BindingContext = loginPage.BindingContext;
        VersionLabel.IsVisible = true;
    }
}
