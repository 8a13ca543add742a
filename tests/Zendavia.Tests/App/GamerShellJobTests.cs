using System.Reflection;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls;
using Zendavia.Controls.Popups;
using Zendavia.Host;
using Microsoft.Maui.Handlers;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Shared.Enums;
using Zendavia.Shells;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.Templates.ContentViews;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Icons;
using Zendavia.Windowing;

namespace Zendavia.Tests.App;

/// <summary>
/// The gamer jobs reached from the shell: the account menu and the windows it and the login page
/// open (registration, friends, deletion, partner apps), which the host does not show: the tests
/// reach those windows through the app's window registry.
/// </summary>
[Collection(AppCollection.Name)]
public class GamerShellJobTests : IClassFixture<BootedApp>
{
    readonly BootedApp app;

    public GamerShellJobTests(BootedApp app)
    {
        this.app = app;
        Host.Dispatcher.Run(() =>
        {
            if (Host.Application.Handler is null)
            {
                var handler = new WindowsHandler();
                handler.SetMauiContext(Host.Window.Handler!.MauiContext!);
                ((Application)Host.Application).Handler = handler;
            }
            return 0;
        });
    }

    HostPlatform Host => app.Host;
    IUserSession Session => Host.Services.GetRequiredService<IUserSession>();
    GamerAppShell Shell => (GamerAppShell)Host.Window.Page!;

    void SignIn(string email, string password, string profile)
    {
        if (Session.IsAuthenticated && Session.CurrentUser?.Email == email)
            return;
        SignOut();
        app.SignIn(email, password, profile);
    }

    void SignOut()
    {
        if (!Session.IsAuthenticated)
            return;
        Run(Menu().SignOutCommand);
        Assert.True(app.Until(() => !Session.IsAuthenticated && Host.CurrentPage is LoginPage), Host.Render());
    }

    /// <summary>The account menu's view model, as the shell's menu makes it.</summary>
    GamerIconDropdownViewModel Menu() => Host.Dispatcher.Run(() => ActivatorUtilities.CreateInstance<GamerIconDropdownViewModel>(Host.Services));

    void Run(System.Windows.Input.ICommand command, object? parameter = null) =>
        Host.Dispatcher.Run(() => { command.Execute(parameter); return 0; });

    readonly HashSet<Page> _shown = [];

    static readonly BindablePropertyKey WindowKey = (BindablePropertyKey)typeof(VisualElement)
        .GetField("WindowPropertyKey", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;

    /// <summary>
    /// The page in front of a window the app opened, shown as a platform shows it (the host shows
    /// the main window only), or null once the window is closed.
    /// </summary>
    Page? Front(long identifier) => Host.Dispatcher.Run(() =>
    {
        if (!Host.Services.GetRequiredService<IWindowRegistry<ZendaviaWindow>>().TryGet(identifier, out var window) || window!.Page is not Shell shell)
            return null;
        if (shell.CurrentPage is null && shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
            content.GetOrCreateContent();
        var page = shell.CurrentPage;
        if (page is { Window: null })
            page.SetValue(WindowKey, window);
        if (page is not null && _shown.Add(page))
            ((IPageController)page).SendAppearing();
        return page;
    });

    /// <summary>
    /// The platform's side of the application for the windows it opens after the main one: an
    /// opened window joins the application with a handler of its own, a closed one is destroyed.
    /// </summary>
    sealed class WindowsHandler() : ElementHandler<IApplication, object>(ElementMapper, new CommandMapper<IApplication, WindowsHandler>(ElementCommandMapper)
    {
        [nameof(IApplication.OpenWindow)] = (handler, application, request) =>
        {
            var window = application.CreateWindow(new ActivationState(handler.MauiContext!, ((OpenWindowRequest)request!).State!));
            var windowHandler = new WindowHandler();
            windowHandler.SetMauiContext(handler.MauiContext!);
            window.Handler = windowHandler;
        },
        [nameof(IApplication.CloseWindow)] = (_, _, window) => ((IWindow)window!).Destroying(),
    })
    {
        protected override object CreatePlatformElement() => new();
    }

    sealed class WindowHandler() : ElementHandler<IWindow, object>(ElementMapper)
    {
        protected override object CreatePlatformElement() => new();
    }

    [Fact]
    public void Create_account_opens_the_registration_form_and_the_new_account_signs_in_right_after()
    {
        SignOut();
        Assert.Equal("tapped", Host.Execute("tap Create account"));

        // The registration window (-5) shows the app's own form.
        Assert.True(app.Until(() => Front(-5) is RegisterPage { BindingContext: RegisterViewModel { Country: not null } }), Host.Render());
        var form = (RegisterViewModel)Front(-5)!.BindingContext;
        var email = $"nova.{Guid.NewGuid():N}@zendavia.test";
        Host.Dispatcher.Run(() =>
        {
            form.Email = email;
            form.Password = "Comet#2026";
            form.DisplayName = "Nova";
            form.TermsCheckBoxChecked = true;
            return 0;
        });
        Assert.True(form.ValidationPassed);
        Host.Dispatcher.Run(() => form.RegisterCommand.ExecuteAsync(null)).Wait(TimeSpan.FromSeconds(30));
        Assert.Equal("", form.ErrorMessage);
        Assert.True(app.Until(() => Front(-5) is null), Host.Render());

        app.SignIn(email, "Comet#2026", "Nova");
        Assert.Equal(email, Session.CurrentUser!.Email);
    }

    [Fact]
    public void The_shells_profile_button_opens_and_closes_the_account_menu()
    {
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        var menu = Host.Dispatcher.Run(() => ((IVisualTreeElement)Shell.Content!).GetVisualTreeDescendants().OfType<GamerIconDropdown>().Single());
        Assert.False(Host.Dispatcher.Run(() => menu.IsVisible));

        Run(Shell.ViewModel.ToggleProfileOpenedCommand);
        Assert.True(Host.Dispatcher.Run(() => menu.IsOpen && menu.IsVisible));

        Run(Shell.ViewModel.ToggleProfileOpenedCommand);
        Assert.False(Host.Dispatcher.Run(() => menu.IsVisible));
    }

    [Fact]
    public void A_search_card_in_the_friends_window_opens_the_gamers_profile_where_a_request_goes_out_and_shows_on_their_menu()
    {
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        Run(Menu().NavigateToFriendsPageCommand);
        Assert.True(app.Until(() => Front(-2) is FriendsPage), Host.Render());
        var friends = (FriendsViewModel)Front(-2)!.BindingContext;

        // The search tab lists gamers Ada has no relation to; Cleo is one of them.
        Run(friends.ChangeFocusCommand, "1");
        Host.Dispatcher.Run(() => friends.Search = "Cleo");
        Assert.True(app.Until(() => friends.Users.Any(u => u.DisplayName == "Cleo")), Host.Render());
        var friendsPage = Front(-2)!;
        var card = Host.Dispatcher.Run(() => ((IVisualTreeElement)friendsPage).GetVisualTreeDescendants().OfType<Border>()
            .Single(b => b.BindingContext is Models.Users.UserSummary { DisplayName: "Cleo" } && b.GestureRecognizers.Count > 0));
        var tap = Host.Dispatcher.Run(() => card.GestureRecognizers.OfType<TapGestureRecognizer>().Single());
        Run(tap.Command!, tap.CommandParameter);

        Assert.True(app.Until(() => Front(-2) is ProfilePage { BindingContext: ProfileViewModel { Profile.DisplayName: "Cleo" } }), Host.Render());
        var profile = (ProfileViewModel)Front(-2)!.BindingContext;
        Host.Dispatcher.Run(() => profile.AddFriendCommand.ExecuteAsync(null)).Wait(TimeSpan.FromSeconds(30));
        Assert.Equal(Shared.Domain.Enums.UserRelationshipRelativeStatus.SentFriendRequest, profile.Profile!.RelationshipStatus);

        // Cleo's menu counts the request from the notifications loaded before it was made.
        SignIn("cleo@zendavia.test", "Harbor#2024", "Cleo");
        var notifications = Host.Services.GetRequiredService<INotificationService>();
        Assert.True(app.Until(() => notifications.NotificationCounts.FriendsCount > 0), Host.Render());
        Assert.Equal(notifications.NotificationCounts.FriendsCount, Menu().FriendNotificationCount);
    }

    [Fact]
    public void A_friend_on_a_profile_opens_that_friends_profile()
    {
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        Run(Menu().NavigateToProfilePageCommand);
        Assert.True(app.Until(() => Host.CurrentPage is ProfilePage { BindingContext: ProfileViewModel { Profile.DisplayName: "Ada", Friends.Count: > 0 } }), Host.Render());

        // Ben is Ada's friend in stubs/ZendaviaApi/seed.json; his name on her friends list opens his profile.
        Run(((ProfileViewModel)Host.CurrentPage!.BindingContext).SelectFocusCommand, 2);
        Assert.Equal("tapped", Host.Execute("tap Ben"));

        Assert.True(app.Until(() => Host.CurrentPage is ProfilePage { BindingContext: ProfileViewModel { Profile.DisplayName: "Ben" } }), Host.Render());
        Assert.Equal(2, Host.Dispatcher.Run(() => Shell.CurrentItem.CurrentItem.Stack.OfType<ProfilePage>().Count()));
    }

    [Fact]
    public void Account_settings_list_each_language_by_its_name_and_delete_completes_on_the_web_pages_message()
    {
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        Run(Menu().NavigateToSettingsPageCommand);
        Assert.True(app.Until(() => Host.CurrentPage is AccountSettingsPage { BindingContext: AccountSettingsViewModel { Languages.Count: > 0 } }), Host.Render());
        var settings = Host.CurrentPage!;
        var picker = Host.Dispatcher.Run(() => ((IVisualTreeElement)settings).GetVisualTreeDescendants().OfType<Picker>().Single());
        Assert.Equal(["English", "Français", "日本語"], Host.Dispatcher.Run(() => picker.Items.ToList()));

        // Settings' delete opens the deletion window (-6) on the web app's page, which ends with its message.
        Run(((AccountSettingsViewModel)settings.BindingContext).ToDeletionCommand);
        Assert.True(app.Until(() => Front(-6) is DeleteAccountPageEmbedded), Host.Render());
        var page = Front(-6)!;
        Host.Dispatcher.Run(() => { page.FindByName<ZendaviaWebView>("DeleteAccountWebView").InvokeMessageReceived("\"back-to-login\""); return 0; });
        Assert.True(app.Until(() => Front(-6) is null), Host.Render());
    }

    [Fact]
    public void An_organization_card_opens_its_storefront_window_or_its_application()
    {
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        var apps = Host.Dispatcher.Run(() => Shell.Items.OfType<FlyoutItem>().Single(i => i.Title == Strings.Common_Navigation_Apps));
        Host.Dispatcher.Run(() => Shell.ViewModel.SelectFlyoutCommand.ExecuteAsync(apps));
        // The hub's help popup shows first.
        Assert.True(app.Until(() => Host.Render().Contains("Don't show this again")), Host.Render());
        Host.Execute("tap Close");
        // Ada owns Lanternfish Studio's games in stubs/ZendaviaApi/seed.json, so its card is in her hub.
        Assert.True(app.Until(() => Host.CurrentPage is OrganizationHubPage { BindingContext: OrganizationHubViewModel { StoreOrganizations.Count: > 0 } }), Host.Render());
        var hub = (OrganizationHubViewModel)Host.CurrentPage!.BindingContext;
        var card = Assert.Single(hub.StoreOrganizations);
        Host.Dispatcher.Run(() => card.GoToShellCommand.ExecuteAsync(null)).Wait(TimeSpan.FromSeconds(30));

        var registry = Host.Services.GetRequiredService<IWindowRegistry<ZendaviaWindow>>();
        Assert.True(app.Until(() => registry.TryGet(card.Id, out var w) && w!.Page is Shells.Organizations.AppShell
            { ViewModel.Organization.Name: "Lanternfish Studio" }), Host.Render());

        // The stub's organizations carry no application URL, so this card's organization is made here.
        var url = "https://apps.example/tidepool";
        var withApplication = Host.Dispatcher.Run(() => new StoreOrganizationCardViewModel(Host.Services.GetRequiredService<ViewModelDeps>(),
            new StoreOrganization { Id = 77, Name = "Tidepool Arcade", ApplicationUrl = url }, Host.Services.GetRequiredService<IOrganizationService>(), -1));
        Host.Dispatcher.Run(() => withApplication.GoToShellCommand.ExecuteAsync(null)).Wait(TimeSpan.FromSeconds(30));
        Assert.True(app.Until(() => registry.TryGet(77, out var window) && window!.Page is Shells.QUARORIO.AppShell { ViewModel.QuarorioUrl: var shown } && shown == url), Host.Render());
    }

    [Fact]
    public void A_zendavia_game_launched_after_the_launchers_start_offers_its_install()
    {
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        // Ada owns Tidepool Lantern (101) on Zendavia in stubs/ZendaviaApi/seed.json.
        var library = Host.Services.GetRequiredKeyedService<ILibraryStore>(LibraryType.Local);
        Assert.True(app.Until(() => Host.Services.GetRequiredService<IZendaviaLauncherService>().LauncherIsInstalled
            && library.GetGameById(101)?.Sources.Any(s => s.InternalName == "Zendavia") == true), Host.Render());
        var source = library.GetGameById(101)!.Sources.First(s => s.InternalName == "Zendavia");

        Host.Dispatcher.Run(() => Host.Services.GetRequiredService<ISharedGameLauncherService>().LaunchGameOrOpenStore(source).AsTask());

        Assert.True(app.Until(() => Host.Dispatcher.Run(() => ((AppShellBase)Host.Window.Page!).ActivePopup) is GameInstallPopup), Host.Render());
    }
}
