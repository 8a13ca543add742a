using Zendavia.Controls.Popups;
using Zendavia.Host;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Pages.Organizations;
using Zendavia.Services;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Appearance;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Gamers;
using OrganizationHomeViewModel = Zendavia.ViewModels.Organizations.HomeViewModel;

namespace Zendavia.Tests.App;

/// <summary>
/// The gamer jobs reached from the shell, its account menu and the windows they open, walked
/// through the host as a user clicks and types (stubs/ZendaviaApi/seed.json holds the accounts).
/// </summary>
[Collection(AppCollection.Name)]
public class GamerShellJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    HostPlatform Host => app.Host;
    IUserSession Session => Host.Services.GetRequiredService<IUserSession>();

    void SignIn(string email, string password, string profile)
    {
        if (Session.IsAuthenticated && Session.CurrentUser?.Email == email)
            return;
        SignOut();
        app.SignIn(email, password, profile);
    }

    void SignInAda() => SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
    void SignInBen() => SignIn("ben@zendavia.test", "Gravel#2024", "Ben");
    void SignInCleo() => SignIn("cleo@zendavia.test", "Harbor#2024", "Cleo");

    /// <summary>Opens the friends window from the account menu.</summary>
    void OpenFriends()
    {
        Menu("Friends");
        Assert.True(Until(() => Host.CurrentPage is FriendsPage), Host.Render());
    }

    /// <summary>Clicks a tab of the friends window and waits for its list (the tabs take no click while one loads).</summary>
    void FriendsTab(string tab)
    {
        Tap(tab);
        var friends = (FriendsViewModel)Host.CurrentPage!.BindingContext;
        Assert.True(Until(() => !friends.ChangeFocusCommand.IsRunning), Host.Render());
    }

    /// <summary>Signs out from the main window's account menu (which closes the other windows).</summary>
    void SignOut()
    {
        if (!Session.IsAuthenticated)
            return;
        Host.Execute("window 1");
        Menu("Log out");
        Assert.True(Until(() => !Session.IsAuthenticated && Host.CurrentPage is LoginPage), Host.Render());
    }

    /// <summary>Clicks what shows <paramref name="text"/>, once a page's help popup in front of it is closed.</summary>
    void Tap(string text)
    {
        var done = Host.Execute($"tap {text}");
        if (done != "tapped" && CloseHelp())
            done = Host.Execute($"tap {text}");
        Assert.True(done == "tapped", $"{done}\n{Host.Render()}");
    }

    /// <summary>Closes the help popup a page shows when it first appears for a profile, if one is in front.</summary>
    bool CloseHelp()
    {
        if (!Host.Render().Contains("Don't show this again"))
            return false;
        // Closed once: a second click while it goes would close the page under it.
        Host.Execute("tap Close");
        return app.Until(() => !Host.Render().Contains("Don't show this again"));
    }

    /// <summary>Whether the condition comes to hold, help popups closed on the way.</summary>
    bool Until(Func<bool> condition) => app.Until(() =>
    {
        if (condition())
            return true;
        CloseHelp();
        return false;
    });

    /// <summary>
    /// Clicks an item of the shell's navbar and waits for the switch, whose overlay takes no clicks
    /// until the new page is in (the host does not stop clicks under it).
    /// </summary>
    void Nav(string item)
    {
        Tap(item);
        var shell = (Shells.GamerAppShell)Host.Window.Page!;
        Assert.True(Until(() => !shell.ViewModel.SelectFlyoutCommand.IsRunning), Host.Render());
    }

    /// <summary>Opens the account menu under the shell's profile button and clicks one of its items.</summary>
    void Menu(string item)
    {
        Tap("Profile_Nav");
        Assert.True(Shows(item), Host.Render());
        Tap(item);
    }

    /// <summary>Opens a game's details from home: its featured card makes it the active game, whose Details button opens them.</summary>
    void OpenDetailsFromHome(string game)
    {
        Nav("Home_Nav");
        Assert.True(Shows($"[tap] {game}"), Host.Render());
        Tap(game);
        Assert.True(Shows($"{game}\n[button] Details\n"), Host.Render());
        Tap("Details");
    }

    /// <summary>The popup over the main window's shell, if any.</summary>
    object? ActivePopup => Host.Dispatcher.Run(() => ((AppShellBase)Host.Window.Page!).ActivePopup);

    /// <summary>The view model of the page in front once it is a <typeparamref name="T"/> that is <paramref name="ready"/>, help popups closed on the way.</summary>
    T ViewModelOnceShown<T>(Func<T, bool> ready) where T : class
    {
        T? shown = null;
        Assert.True(Until(() => (shown = Host.CurrentPage?.BindingContext as T) is not null && ready(shown)), Host.Render());
        return shown!;
    }

    /// <summary>Whether the window in front comes to show <paramref name="text"/>.</summary>
    bool Shows(string text) => Until(() => Host.Render().Contains(text));

    [Fact]
    public void Create_account_opens_the_registration_form_whose_new_account_signs_in_and_its_paid_type_answers_unpaid()
    {
        SignOut();
        Tap("Create account");
        Assert.True(Until(() => Host.CurrentPage is RegisterPage && Host.Render().Contains("[picker] picker: United States")), Host.Render());
        var email = $"nova.{Guid.NewGuid():N}@zendavia.test";
        Host.Execute($"type EMAIL={email}");
        Host.Execute("type Display name=Nova");
        Tap("Terms_CheckBox");

        // A password the rules refuse keeps the button from registering.
        Host.Execute("type PASSWORD=short");
        Assert.False(((RegisterViewModel)Host.CurrentPage!.BindingContext).ValidationPassed);
        Host.Execute("type PASSWORD=Comet#2026");
        Tap("Create account");

        Assert.True(Until(() => Host.CurrentPage is LoginPage && !Host.Execute("windows").Contains("Registration")), Host.Render());
        Host.Execute($"type Email_Entry={email}");
        Host.Execute("type Password_Entry=Comet#2026");
        Tap("Log in");

        // Its first sign-in asks for the account type. The paid one opens the Zendavia+ page's
        // checkout popup, whose second button starts the checkout (the web app's page) once the
        // plans show; closing it buys nothing.
        Assert.True(Until(() => Host.CurrentPage is AccountTypeSelectionPage), Host.Render());
        Tap("Premium");
        Tap("Select account");
        Assert.True(Shows("[check] RadioButton: on"), Host.Render());
        Tap("Button #2");
        Assert.True(Shows("/embedded/zendavia-plus/checkout?period=monthly\n"), Host.Render());
        Tap("Button #1");
        Assert.True(Until(() => Host.CurrentPage is ZendaviaPlusPage && Session.IsAccountTypeSelected), Host.Render());
        Assert.False(Session.HasZendaviaPlus);
    }

    [Fact]
    public void The_kollections_tab_lists_the_kollections_and_their_explore_window_opens_a_game_in_the_main_window()
    {
        SignInAda();
        Nav("Kollections");
        Assert.True(Shows("[tap] Cozy evenings"), Host.Render());
        // The tab's help popup may come up after the first card.
        Assert.True(Shows("[tap] Fast and loud"), Host.Render());

        // Cozy evenings holds Tidepool Lantern and Lantern Keeper, shown by their cards.
        Tap("Explore all");
        Assert.True(Until(() => Host.CurrentPage is KollectionExplorePage && Host.Render().Contains("Cozy evenings\n[tap] Game\n[tap] Game\n")), Host.Render());
        Tap("Game #2");

        Host.Execute("close");
        Assert.True(Until(() => Host.CurrentPage is GameDetailsPage) && Shows("Lantern Keeper"), Host.Render());
    }

    [Fact]
    public void An_organizations_application_and_a_games_GreenManGaming_link_open_in_the_QUARORIO_window()
    {
        SignInBen();
        Nav("Apps");
        // Ben holds games of both organizations; Gravel Works has an application (its URL).
        Assert.True(Shows("[tap] Gravel Works"), Host.Render());
        Tap("Gravel Works");
        Assert.True(Until(() => Host.Window.Page is Shells.QUARORIO.AppShell
            && Host.Render().Contains("[web] https://greenmangaming.example/publishers/gravel-works")), Host.Render());
        Host.Execute("close");

        // Gravel Rally 2, featured on home, has a GreenManGaming product link: its Store button opens it.
        Nav("Home_Nav");
        Assert.True(Shows("[tap] Gravel Rally 2"), Host.Render());
        Tap("Gravel Rally 2");
        Assert.True(Shows("Gravel Rally 2\n[button] Details\n[button] Store\n"), Host.Render());
        Tap("Store");
        Assert.True(Until(() => Host.Render().Contains("[web] https://greenmangaming.example/games/gravel-rally-2")), Host.Render());
        Host.Execute("close");
    }

    [Fact]
    public void An_organizations_storefront_window_shows_its_games_the_one_played_last_and_the_library_of_them_which_open_their_details()
    {
        SignInBen();
        // Playing Tidepool Lantern (its store page opens, as it is not installed) records its launch.
        OpenDetailsFromHome("Tidepool Lantern");
        // Play now shows at once and does nothing until the game's source and inventory entry are in.
        Assert.True(Until(() => Host.CurrentPage is GameDetailsPage { BindingContext: GameDetailsViewModel { ActiveGame: { ActiveSource: not null, InventoryGame: not null } } }), Host.Render());
        Tap("Play now");

        Nav("Apps");
        Assert.True(Shows("[tap] Lanternfish Studio"), Host.Render());
        Tap("Lanternfish Studio");
        Assert.True(Until(() => Host.CurrentPage is OrganizationHomePage { BindingContext: OrganizationHomeViewModel { LastPlayedGame.Name: "Tidepool Lantern" } }
            && Host.Render().Contains("[button] Lantern Keeper\n[button] Tidepool Lantern\n")), Host.Render());

        // Its library holds Ben's one game of it, shown by its cover, which opens its details.
        Tap("Library");
        Assert.True(Until(() => Host.CurrentPage is OrganizationLibraryPage
            && Host.Render().Contains("[button] Icon_Btn\n[tap] https://lanternfish.example/covers/tidepool-lantern.jpg\n")), Host.Render());
        Tap("https://lanternfish.example/covers/tidepool-lantern.jpg");
        Assert.True(Until(() => Host.CurrentPage is GameDetailsPage) && Shows("Tidepool Lantern"), Host.Render());

        // A featured game on its home opens its details too.
        Tap("Home");
        Assert.True(Until(() => Host.CurrentPage is OrganizationHomePage && Host.Render().Contains("[button] Lantern Keeper")), Host.Render());
        Tap("Lantern Keeper");
        Assert.True(Until(() => Host.CurrentPage is GameDetailsPage) && Shows("Lantern Keeper"), Host.Render());
        Host.Execute("close");
    }

    [Fact]
    public void Friends_a_gamer_found_by_name_gets_a_request_from_their_profile_which_the_badge_shows_until_it_is_accepted()
    {
        SignInAda();
        OpenFriends();
        // Ben is Ada's friend in the seed; each card is subtitled with its tab.
        Assert.True(Shows("[tap] Ben\n[tap] Friends\n"), Host.Render());
        FriendsTab("Find friends");
        FriendsTab("Search");
        var friends = (FriendsViewModel)Host.CurrentPage!.BindingContext;

        // A name nobody has finds no one; Cleo's finds her.
        Host.Execute("type Search for gamers=zzz");
        Assert.True(Until(() => friends.Users.Count == 0), Host.Render());
        Host.Execute("type Search for gamers=Cleo");
        Assert.True(Until(() => Host.Render().Contains("[tap] Cleo\n[tap] Find friends\n")), Host.Render());
        Tap("Cleo");
        Assert.True(Shows("[button] Add friend"), Host.Render());
        Tap("Add friend");
        Assert.True(Shows("[button] Cancel request"), Host.Render());

        // Cleo's account menu badges the request until her friends window has marked it read.
        SignInCleo();
        var notifications = Host.Services.GetRequiredService<INotificationService>();
        Assert.True(Until(() => notifications.NotificationCounts.FriendsCount > 0), Host.Render());
        Tap("Profile_Nav");
        Assert.True(Shows($"[tap] Friends\n[tap] {notifications.NotificationCounts.FriendsCount}\n"), Host.Render());
        Tap("Friends");
        Assert.True(Until(() => Host.CurrentPage is FriendsPage && notifications.NotificationCounts.FriendsCount == 0), Host.Render());
        FriendsTab("Find friends");
        FriendsTab("Received");
        Assert.True(Shows("[tap] Ada\n"), Host.Render());
        Tap("Ada");
        Assert.True(Shows("[button] Accept request"), Host.Render());
        Tap("Accept request");
        Assert.True(Shows("[button] Remove friend"), Host.Render());

        // The two were no friends before.
        Tap("Remove friend");
        Assert.True(Shows("[button] Add friend"), Host.Render());
        Host.Execute("close");
    }

    [Fact]
    public void A_friend_on_a_profile_opens_that_friends_profile_with_their_library()
    {
        SignInAda();
        Menu("Profile");
        Assert.True(Until(() => Host.CurrentPage is ProfilePage { BindingContext: ProfileViewModel { Profile.DisplayName: "Ada", Friends.Count: > 0 } }), Host.Render());

        // Ben is Ada's friend; his profile shows his games to her.
        Tap("Friends");
        Tap("Ben");
        Assert.True(Until(() => Host.CurrentPage is ProfilePage { BindingContext: ProfileViewModel { Profile.DisplayName: "Ben" } })
            && Shows("[tap] Gravel Rally 2"), Host.Render());
    }

    [Fact]
    public void Account_settings_list_each_language_by_its_name_apply_the_chosen_one_and_keep_family_profiles_behind_zendavia_plus()
    {
        SignInBen();
        Menu("Settings");
        // Ben's language in the seed.
        Assert.True(Until(() => Host.CurrentPage is AccountSettingsPage && Host.Render().Contains("[picker] picker: Français")), Host.Render());

        Tap("picker");
        Assert.Contains("[button] English\n[button] Français\n[button] 日本語\n", Host.Render());
        Tap("日本語");
        Assert.True(Until(() => Host.Render().Contains("[picker] picker: 日本語") && Utilities.AppCulture.Current.Name == "ja"), Host.Render());

        Tap("picker");
        Tap("Français");
        Assert.True(Until(() => Utilities.AppCulture.Current.Name == "fr"), Host.Render());

        // Ben is no Zendavia+ member: the profiles' tab answers with its popup, and their list stays hidden.
        Tap("Profiles");
        Assert.True(Until(() => ActivePopup is ZendaviaPlusPopup), Host.Render());
        Host.Execute("tap Outside the popup");
        Assert.True(Until(() => ActivePopup is null && Host.CurrentPage is AccountSettingsPage), Host.Render());
        Assert.DoesNotContain("[button] Add profile", Host.Render());

        // A new name, saved (its "Saved profile" shows until the save is through), greets on home; Ben's own is then put back.
        Rename("Benjamin");
        Menu("Settings");
        Rename("Ben");

        void Rename(string name)
        {
            // The page shows its entries before it has loaded the profile into them.
            Assert.True(Until(() => Host.CurrentPage is AccountSettingsPage { Initialization.IsCompleted: true }), Host.Render());
            Host.Execute($"type entry={name}");
            Tap("Button");
            Assert.True(Shows("Saved profile") && Until(() => !Host.Render().Contains("Saved profile")), Host.Render());
            app.HomeNav();
            Assert.True(Shows($"\n{name}\n"), Host.Render());
        }
    }

    [Fact]
    public void Delete_account_opens_the_web_apps_page_in_a_window_that_closes_on_its_message()
    {
        SignInAda();
        Menu("Settings");
        Assert.True(Until(() => Host.CurrentPage is AccountSettingsPage && Host.Render().Contains("[picker]")), Host.Render());

        // The settings buttons carry no text: after Save comes the deletion.
        Tap("Button #2");
        Assert.True(Until(() => Host.CurrentPage is DeleteAccountPageEmbedded && Host.Render().Contains("/embedded/delete-account\n")), Host.Render());

        // The web app's page (not rebuilt here) ends the deletion with its message.
        Assert.Equal("posted", Host.Execute("post back-to-login"));
        Assert.True(Until(() => !Host.Execute("windows").Contains("Delete Account") && Host.CurrentPage is AccountSettingsPage), Host.Render());
    }

    [Fact]
    public void Skins_a_claimed_skin_moves_to_my_skins_and_applies()
    {
        SignInCleo();
        Menu("Skins");
        // Loading the skins puts the page on My skins, so the tab is clicked once they are in.
        Assert.True(Until(() => Host.CurrentPage is SkinsPage { Initialization.IsCompleted: true }), Host.Render());
        var skins = ViewModelOnceShown<SkinsViewModel>(_ => true);
        Tap("Available skins");
        Assert.True(Until(() => Host.Render().Contains("[tap] Skin_Halloween")), Host.Render());
        Tap("Skin_Halloween");
        Tap("Claim skin");
        Assert.True(Until(() => !Host.Render().Contains("[tap] Skin_Halloween")), Host.Render());

        Tap("My skins");
        Assert.True(Until(() => Host.Render().Contains("[tap] Skin_Halloween")), Host.Render());
        Tap("Skin_Halloween");
        Tap("Apply skin");
        // Applying ends once the shell has signed in again with the skin.
        Assert.True(Until(() => !skins.ApplySkinCommand.IsRunning && Host.Services.GetRequiredService<IAppearanceService>().ActiveSkin?.Name == "Halloween"), Host.Render());
    }

    [Fact]
    public void A_game_bookmarked_on_its_details_page_is_listed_under_bookmarks()
    {
        SignInAda();
        OpenDetailsFromHome("Gravel Rally 2");
        var details = ViewModelOnceShown<GameDetailsViewModel>(shown => shown.ActiveGame?.Name == "Gravel Rally 2");
        Assert.True(Shows("[button] Bookmark"), Host.Render());
        Tap("Bookmark");
        Assert.True(Until(() => details.ActiveGame!.TrackingOptions.Bookmarked), Host.Render());

        Menu("Bookmarks");
        Assert.True(Shows("[tap] SearchResult_Gravel Rally 2"), Host.Render());

        // Ada had it unbookmarked.
        Tap("SearchResult_Gravel Rally 2");
        Assert.True(Until(() => Host.CurrentPage is GameDetailsPage { BindingContext: GameDetailsViewModel { ActiveGame: { Name: "Gravel Rally 2", TrackingOptions.Bookmarked: true } } }), Host.Render());
        Tap("Bookmark");
        Assert.True(Until(() => Host.CurrentPage is GameDetailsPage { BindingContext: GameDetailsViewModel { ActiveGame.TrackingOptions.Bookmarked: false } }), Host.Render());
    }

    [Fact]
    public void A_bug_report_is_sent_once_it_says_something()
    {
        SignInAda();
        Menu("Report bug");
        Assert.True(Until(() => Host.Render().Contains("[button] Submit")), Host.Render());

        // An empty report keeps the popup open.
        Tap("Submit");
        Assert.Contains("[button] Submit", Host.Render());
        Host.Execute("type Please describe issue=The explore window names every card Game");
        Tap("Submit");
        Assert.True(Until(() => Host.Render().Contains("Bug report submitted")), Host.Render());
        Tap("Ok");
    }

    [Fact]
    public void Losing_the_network_shows_the_offline_page_until_it_comes_back()
    {
        SignInAda();
        var before = Host.CurrentPage;
        try
        {
            Assert.Equal("network off", Host.Execute("network off"));
            // Retrying while still offline stays there (the button acts once the page is in).
            Assert.True(Until(() => Host.CurrentPage is OfflinePage { Initialization.IsCompleted: true }), Host.Render());
            Tap("Retry connection");
            Assert.IsType<OfflinePage>(Host.CurrentPage);
        }
        finally
        {
            Host.Execute("network on");
        }
        Assert.True(Until(() => Host.CurrentPage == before), Host.Render());
    }

    [Fact]
    public void After_sign_in_the_first_arrow_key_gives_the_page_keyboard_focus()
    {
        SignOut();
        SignInAda();
        // There is no focus for the arrow to move from: it gives the page its first.
        Assert.Equal("key Down", Host.Execute("key Down"));
        Assert.True(Until(() => Host.Render().Contains("\n* ")), Host.Render());
    }

    [Fact]
    public void Account_settings_controller_buttons_each_choose_their_own_controller()
    {
        SignInBen();
        Menu("Settings");
        Assert.True(Until(() => Host.CurrentPage is AccountSettingsPage && Host.Render().Contains("[picker]")), Host.Render());
        var preferences = Host.Services.GetRequiredService<LormeDor.Core.Services.IZendaviaPreferences>();

        // XBOX is the default; PS5 is chosen, then XBOX again.
        Tap("PS5");
        Assert.True(Until(() => preferences.DefaultControllerType == "PS5"), Host.Render());
        Tap("XBOX");
        Assert.True(Until(() => preferences.DefaultControllerType == "XBOX"), Host.Render());
        app.HomeNav();
    }
}
