using Zendavia.Host;
using Zendavia.Pages;
using Zendavia.Pages.Admins;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Tests.App;

/// <summary>The admin console's jobs, each opened from the admin shell's navbar as admin@zendavia.test.</summary>
[Collection(AppCollection.Name)]
public class AdminConsoleTests(BootedApp app) : AdminTests(app), IClassFixture<BootedApp>
{

    [Fact]
    public void Headquarters_finds_accounts_by_email_and_by_display_name()
    {
        Open<AdminPage>("Admin hq");
        Host.Execute("tap Users");
        Host.Execute("type Search for users=ben@");
        Host.Execute("tap Email");
        // Each account shows its e-mail and its display name.
        Assert.True(App.Until(() => Host.Render().Contains("[item] ben@zendavia.test\n[item] Ben\n")), Host.Render());
        Assert.DoesNotContain("ada@zendavia.test", Host.Render());

        // A new basis clears the text; the display name finds its account too.
        Host.Execute("tap Search by");
        Host.Execute("tap Name");
        Assert.Contains("[entry] Search for users: \n", Host.Render());
        Host.Execute("type Search for users=Ada");
        Host.Execute("tap Display name");
        Assert.True(App.Until(() => Host.Render().Contains("[item] ada@zendavia.test")), Host.Render());
    }

    [Fact]
    public void Product_builds_create_upload_validate_and_delete_a_build_and_refuse_a_repeated_version()
    {
        var folder = Directory.CreateTempSubdirectory("zendavia-build").FullName;
        File.WriteAllText(Path.Combine(folder, "lantern.exe"), "a game");
        var builds = Open<AdminProductBuildPage, AdminProductBuildViewModel>("Builds");
        Host.Execute("type Search games=Lantern");
        // Only games Zendavia itself ships can have builds: Tidepool Lantern, not Lantern Keeper; its
        // card names each of its sources and since when the catalogue has it there.
        Assert.True(App.Until(() => Host.Render().Contains("External Games\nSteam\n03/14/24\nZendavia\n03/14/24\n")), Host.Render());
        Assert.DoesNotContain("Lantern Keeper", Host.Render());
        Host.Execute("tap Tidepool Lantern");

        void Upload(string version)
        {
            Host.Execute("tap New build");
            Host.Execute($"type Version={version}");
            Host.Execute($"type Directory={folder}");
            Host.Execute($"type Executable={Path.Combine(folder, "lantern.exe")}");
            Host.Execute("tap Confirm upload");
            Assert.True(App.Until(() => builds.IsFocusProductBuilds), Host.Render());
        }

        // The zip is uploaded to the address the build gets, then validated.
        Upload("1.1.0");
        Assert.True(App.Until(() =>
        {
            Host.Execute("tap Refresh builds");
            return builds.ProductBuilds is [{ Version: "1.1.0", IsValid: true }, { Version: "1.0.0" }];
        }), Host.Render());

        // A second build of the same version is refused, and the page says why.
        Upload("1.1.0");
        Assert.True(App.Until(() => Host.Render().Contains("-- alert: Error\nBuildExists")), Host.Render());
        Host.Execute("back");
        Host.Execute("tap Refresh builds");
        Assert.True(App.Until(() => builds.ProductBuilds.Count == 2), Host.Render());

        // The new build is deleted once the confirmation, in two paragraphs, is answered.
        Host.Execute($"tap Delete #{After("1.1.0", "Delete")}");
        Assert.True(App.Until(() => Host.Render().Contains("-- alert: Delete Product Build\nDo you really want to delete the selected Product Build?\n\n[WARNING] This action is irreversible.\n")), Host.Render());
        Host.Execute("tap Yes");
        Assert.True(App.Until(() => builds.ProductBuilds is [{ Version: "1.0.0" }] && !Host.Render().Contains("1.1.0")), Host.Render());
    }

    [Fact]
    public void Kollection_lists_reorder_until_cancelled_and_a_new_list_gets_games()
    {
        Open<KollectionListsPage>("Kollections");
        Assert.True(App.Until(() => Order() is ["Cozy evenings", "Fast and loud"]), Host.Render());

        // The row's down arrow moves Cozy evenings below Fast and loud.
        Host.Execute("tap Cozy evenings #2");
        Assert.True(App.Until(() => Order() is ["Fast and loud", "Cozy evenings"]), Host.Render());
        Host.Execute("tap Cancel");
        Assert.True(App.Until(() => Order() is ["Cozy evenings", "Fast and loud"]), Host.Render());

        // A list needs a name; a new one is listed disabled, and its games are searched and added.
        Host.Execute("tap Create");
        Host.Execute("type New list=Rainy days");
        Host.Execute("tap Create");
        Assert.True(App.Until(() => Host.Render().Contains("Rainy days\n[check] switch: off")), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(App.Until(() => Host.CurrentPage is KollectionGamesPage { Initialization.IsCompleted: true }), Host.Render());
        Host.Execute("type entry #2=Lantern");
        Host.Execute("tap Add the Following Games...");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Tidepool Lantern #2");
        Host.Execute("tap Lantern Keeper #2");
        Assert.True(App.Until(() => Host.Render().Contains("[item] 2\n[item] Lantern Keeper")), Host.Render());
        Host.Execute("tap Save Changes");
        Assert.True(App.Until(() => Host.CurrentPage is KollectionListsPage), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(App.Until(() => Host.Render().Contains("[item] 1\n[item] Tidepool Lantern")), Host.Render());

        // The disabled list goes again.
        Host.Execute("back");
        Assert.True(App.Until(() => Host.CurrentPage is KollectionListsPage && Host.Render().Contains("Rainy days")), Host.Render());
        Host.Execute($"tap Delete #{After("Rainy days", "Delete")}");
        Assert.True(App.Until(() => !Host.Render().Contains("Rainy days")), Host.Render());

        // The enabled rows in the order shown: their name entries.
        string?[] Order() => Descendants<Entry>().Where(e => e.BindingContext is Zendavia.Models.Admins.AdminKollectionList).Select(e => e.Text).ToArray();
    }

    [Fact]
    public void Events_list_every_set_under_add_games_where_a_created_one_is_edited_gets_kollections_and_is_deleted()
    {
        var events = Open<AdminKollectionSetsPage, AdminKollectionSetsViewModel>("Events");
        Assert.True(App.Until(() => !events.IsSwitchingPlatform && Host.Render().Contains("[tap] Add Games")), Host.Render());
        // Every set of the platform, each with its actions, shows once its expander is opened.
        Assert.DoesNotContain("[button] Edit Kollections", Host.Render());
        Host.Execute("tap Add Games");
        Assert.True(App.Until(() => Host.Render().Contains("[tap] Add Games\n[item] Lantern Week\n[item] Desktop\n[check] switch: on\n[button] Edit Kollections")), Host.Render());

        // A set needs a name.
        Host.Execute("tap Create");
        Host.Execute("type New kollection set name...=Spring Festival");
        Host.Execute("tap Create");
        Assert.True(App.Until(() => !events.IsSwitchingPlatform && Host.Render().Contains("[item] Spring Festival")), Host.Render());
        Assert.Equal(["Lantern Week", "Spring Festival"], events.KollectionSets.Select(s => s.Name));
        Host.Execute("tap Edit #2");
        Assert.True(App.Until(() => Host.Render().Contains("[entry] entry: Spring Festival") && Host.Render().Contains("[button] Save")), Host.Render());
        var spring = events.KollectionSets.Single(s => s.Name == "Spring Festival");

        // Its banner is picked from a file and saved on its own.
        Host.Execute("tap Spring Festival");
        Host.Execute($"type path={Path.Combine(AppContext.BaseDirectory, "close.scale-200.png")}");
        Host.Execute("tap Open");
        Assert.True(App.Until(() => Host.Render().Contains("[tap] Spring Festival\n[button] Save\n[button] Cancel\n")), Host.Render());
        Host.Execute("tap Save");
        Assert.True(App.Until(() => spring.BannerUrl == $"kollection-sets/{spring.Id}/banner.png"), Host.Render());

        // Its kollections page names the set, and a kollection's games are searched on desktop too.
        Host.Execute("tap Edit Kollections #2");
        // The page takes a new kollection once it has loaded the set's.
        Assert.True(App.Until(() => Host.Render().Contains("[picker] picker: Spring Festival") && Host.CurrentPage?.BindingContext is AdminKollectionsViewModel { CanEditKollections: true }), Host.Render());
        Host.Execute("type entry=Spring picks");
        Host.Execute("tap Create");
        // The page takes no edit while it reloads the set's kollections.
        Assert.True(App.Until(() => Host.Render().Contains("[item] Spring picks") && Host.CurrentPage?.BindingContext is AdminKollectionsViewModel { CanEditKollections: true }), Host.Render());
        Host.Execute("tap Edit Games");
        // A game added before the page has loaded the kollection's games would go with the load.
        Assert.True(App.Until(() => Host.CurrentPage is AdminKollectionGamesPage { Initialization.IsCompleted: true }), Host.Render());
        Host.Execute("type entry #2=Keeper");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Lantern Keeper")), Host.Render());
        Host.Execute("tap Lantern Keeper");
        Assert.True(App.Until(() => Host.Render().Contains("[item] 1\n[item] Lantern Keeper")), Host.Render());
        Host.Execute("tap Save");
        Assert.True(App.Until(() => Host.CurrentPage?.BindingContext is AdminKollectionsViewModel { CanEditKollections: true }), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(App.Until(() => Host.CurrentPage is AdminKollectionGamesPage && Host.Render().Contains("[item] Lantern Keeper")), Host.Render());

        // Back on the events page, the edit is dropped and the disabled set deleted with its kollection.
        Host.Execute("back");
        Assert.True(App.Until(() => Host.CurrentPage is AdminKollectionsPage), Host.Render());
        Host.Execute("back");
        Assert.True(App.Until(() => Host.CurrentPage is AdminKollectionSetsPage && Host.Render().Contains("[button] Cancel")), Host.Render());
        // The first Cancel is the banner's, which is still shown.
        Host.Execute("tap Cancel #2");
        Assert.True(App.Until(() => !events.IsSwitchingPlatform && !events.Editing && Host.Render().Contains("[button] Delete")), Host.Render());
        // The reloaded set has the saved banner.
        Assert.Equal($"kollection-sets/{spring.Id}/banner.png", events.KollectionSets.Single(s => s.Name == "Spring Festival").BannerUrl);
        Host.Execute("tap Delete");
        Assert.True(App.Until(() => !events.IsSwitchingPlatform && !Host.Render().Contains("Spring Festival")), Host.Render());
    }

    [Fact]
    public void Kai_queries_are_listed_created_edited_and_deleted()
    {
        var kai = Open<KaiQueryPage, KaiQueryViewModel>("Kai Queries");
        Assert.True(App.Until(() => Host.Render().Contains("[entry] entry: Competitive racing games")), Host.Render());

        // A query needs a title.
        Host.Execute("type Query=Which strategy games are calm?");
        Host.Execute("tap Create");
        Assert.DoesNotContain(kai.PlainQueries, q => q.Query == "Which strategy games are calm?");

        Host.Execute("type Title=Quiet strategy");
        Host.Execute("tap Create");
        Assert.True(App.Until(() => Host.Render().Contains("Quiet strategy\n[check] switch: off")), Host.Render());
        var created = kai.PlainQueries.Single(q => q.Title == "Quiet strategy");

        // Edit moves it into the enabled rows.
        Host.Execute($"tap Edit #{After("Quiet strategy", "Edit")}");
        Assert.True(App.Until(() => kai.EnabledQueries.Contains(created)), Host.Render());

        // The enabled row edits it in place; its own row in the list deletes it.
        Host.Execute($"tap Delete #{After("entry: Quiet strategy", "Delete")}");
        Assert.True(App.Until(() => !Host.Render().Contains("Quiet strategy")), Host.Render());
        Assert.DoesNotContain(created, kai.EnabledQueries);

        // An Image query is created with a picked image, which is uploaded and listed with it.
        Host.Execute("tap Query type");
        Host.Execute("tap Image");
        Assert.True(App.Until(() => Host.Render().Contains("[entry] entry: Open roads")), Host.Render());
        Host.Execute("type Title=Harbor lights");
        Host.Execute("type Query=Games set by the sea");
        Host.Execute("tap Pick image");
        Host.Execute($"type path={Path.Combine(AppContext.BaseDirectory, "close.scale-200.png")}");
        Host.Execute("tap Open");
        Host.Execute("tap Create");
        Assert.True(App.Until(() => Host.Render().Contains("Harbor lights\n[check] switch: off")), Host.Render());
        var image = kai.ImageQueries.Single(q => q.Title == "Harbor lights");
        // Edit shows the uploaded image's name in its enabled row.
        Host.Execute($"tap Edit #{After("Harbor lights", "Edit")}");
        Assert.True(App.Until(() => Host.Render().Contains($"[entry] Image: kai-queries/{image.Id}.png\n[entry] Title: Harbor lights\n")), Host.Render());

        Host.Execute($"tap Delete #{After("entry: Harbor lights", "Delete")}");
        Assert.True(App.Until(() => !Host.Render().Contains("Harbor lights")), Host.Render());
    }

    [Fact]
    public void Suggested_games_are_added_once_each_reordered_and_saved()
    {
        Open<AdminSuggestedGamePage>("Suggested Games");
        Host.Execute("type Search Games=a");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Lantern Keeper");
        Host.Execute("tap Gravel Rally 2");
        // A game already suggested is not added twice.
        Host.Execute("tap Lantern Keeper");
        Assert.True(App.Until(() => Host.Render().Contains("1\nLantern Keeper\n[button] Remove\n[button] Button\n[button] Button\n2\nGravel Rally 2\n[button] Remove\n[entry]")), Host.Render());

        // Gravel Rally 2's up arrow puts it first; the saved order is what the page loads again.
        Host.Execute("tap Button #3");
        Host.Execute("tap Save");
        Assert.True(App.Until(() => !Host.Render().Contains("[button] Save")), Host.Render());
        Open<AdminPage>("Admin hq");
        Open<AdminSuggestedGamePage>("Suggested Games");
        Assert.True(App.Until(() => Host.Render().Contains("1\nGravel Rally 2\n[button] Remove\n[button] Button\n[button] Button\n2\nLantern Keeper")), Host.Render());

        // The gamers' suggestions go back to their own.
        Host.Execute("tap Remove");
        Host.Execute("tap Remove");
        Host.Execute("tap Save");
        Assert.True(App.Until(() => !Host.Render().Contains("[button] Remove")), Host.Render());
    }

    [Fact]
    public void Game_filters_save_a_named_filter_with_its_genres()
    {
        Open<AdminGameFiltersPage>("Admin Filters");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Puzzle")), Host.Render());
        Host.Execute("tap Puzzle");
        Assert.True(App.Until(() => Host.Render().Contains("[check] check: on\n[button] Puzzle")), Host.Render());

        // A filter needs a name.
        Host.Execute("tap Save filter");
        Assert.DoesNotContain("[button] Delete", Host.Render());

        Host.Execute("type Filter name=Cozy picks");
        Host.Execute("tap Save filter");
        Assert.True(App.Until(() => Host.Render().Contains("[item] Cozy picks\n[item] Puzzle")), Host.Render());

        // The gamers' suggested filters go back to their own.
        Host.Execute("tap Delete");
        Assert.True(App.Until(() => !Host.Render().Contains("Cozy picks")), Host.Render());
    }

    [Fact]
    public void Product_links_refuse_an_address_that_is_not_one_and_keep_a_good_one()
    {
        Open<AdminProductLinksPage>("Links");
        Host.Execute("type Search...=Keeper");
        Assert.True(App.Until(() => Host.Render().Contains("[item] Lantern Keeper")), Host.Render());
        Host.Execute("tap Lantern Keeper");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Add Link")), Host.Render());

        Host.Execute("tap Add Link");
        Host.Execute("type entry=not an address");
        Host.Execute("tap Save");
        Assert.True(App.Until(() => !Host.Render().Contains("not an address")), Host.Render());

        Host.Execute("tap Add Link");
        Host.Execute("type entry=https://www.greenmangaming.com/games/lantern-keeper");
        Host.Execute("tap Save");
        Assert.True(App.Until(() => Host.Render().Contains("[item] GreenManGaming\n[item] https://www.greenmangaming.com/games/lantern-keeper")), Host.Render());

        Host.Execute("tap Delete");
        Assert.True(App.Until(() => !Host.Render().Contains("GreenManGaming")), Host.Render());
    }

    [Fact]
    public void Skin_priorities_refuse_a_priority_that_is_no_number_and_order_by_a_saved_one()
    {
        Open<AdminSolrelioSkinPrioritiesPage>("Skins");
        Assert.True(App.Until(() => Host.Render().Contains("[item] Halloween")), Host.Render());
        Assert.True(Host.Render().IndexOf("[item] Halloween") < Host.Render().IndexOf("[item] Solrelio"), Host.Render());

        Host.Execute("type entry #2=high");
        Host.Execute("tap Save #2");
        Assert.True(App.Until(() => Host.Render().Contains("[item] Enter a whole number")), Host.Render());

        // The higher priority comes first; the gamers' order goes back after.
        void Priority(int row, string priority)
        {
            Host.Execute($"type entry #{row}={priority}");
            Host.Execute($"tap Save #{row}");
        }
        Priority(2, "3");
        Assert.True(App.Until(() => Host.Render().IndexOf("[item] Solrelio") is > 0 and var s && s < Host.Render().IndexOf("[item] Halloween")), Host.Render());
        Priority(1, "1");
        Assert.True(App.Until(() => Host.Render().IndexOf("[item] Halloween") is > 0 and var h && h < Host.Render().IndexOf("[item] Solrelio")), Host.Render());
    }

    [Fact]
    public void A_feature_flag_switched_on_the_flags_page_is_what_the_flag_then_answers()
    {
        var flags = Open<AdminFeatureFlagsPage, AdminFeatureFlagsViewModel>("Feature Flags");
        Assert.True(App.Until(() => flags.FeatureFlags.Count > 0), Host.Render());
        var flag = flags.FeatureFlags[0];
        var was = flag.IsEnabled;

        // A click on the first flag's switch saves the change, which the app's flag reads then answer.
        Assert.Equal("tapped", Host.Execute("tap switch"));
        Assert.True(App.Until(() => flag.PersistedIsEnabled != was), Host.Render());
        var reader = Host.Services.GetRequiredService<Zendavia.Services.IFeatureFlagService>();
        Assert.Equal(!was, Host.Dispatcher.Run(() => reader.GetFlag(flag.Name)));

        // The switch goes back, and with it what the flag answers.
        Assert.Equal("tapped", Host.Execute("tap switch"));
        Assert.True(App.Until(() => flag.PersistedIsEnabled == was), Host.Render());
        Assert.Equal(was, Host.Dispatcher.Run(() => reader.GetFlag(flag.Name)));
    }

    [Fact]
    public void The_account_menus_update_check_asks_the_feed_and_goes_on_to_sign_in()
    {
        Open<AdminPage>("Admin hq");
        Host.Execute("tap Icon_Btn");
        Assert.True(App.Until(() => Host.Render().Contains("[tap] Zendavia up to date")), Host.Render());
        Assert.Equal("tapped", Host.Execute("tap Zendavia up to date"));
        // The feed has nothing newer for this machine, so the check ends on the sign-in page.
        Assert.True(App.Until(() => Host.CurrentPage is LoginPage), Host.Render());
        Assert.Contains("[button] Log in", Host.Render());
    }

    [Fact]
    public void A_build_rows_delete_button_lies_over_the_cover_that_selects_the_build()
    {
        var page = Open<AdminProductBuildPage>("Builds");
        // A row's views share one grid cell, and a click there lands on the last one added.
        var grid = Host.Dispatcher.Run(() => (Grid)((Border)BindableLayout.GetItemTemplate(page.FindByName<Layout>("ProductBuildsLayout")).CreateContent()).Content);
        Assert.True(Host.Dispatcher.Run(() => grid.Children[^1] is Layout { Children: [Button { Text: "Delete" }] }));
    }
}

/// <summary>
/// Versioning, prospective products and key features. What they save (a version, an accepted or
/// denied product) no page undoes, so the test puts the backend back with a reseed, in an app of its
/// own.
/// </summary>
[Collection(AppCollection.Name)]
public class AdminCatalogueTests(BootedApp app) : AdminTests(app), IClassFixture<BootedApp>
{
    [Fact]
    public void Versioning_prospective_products_and_key_features_save_their_changes()
    {
        var versioning = Open<AdminVersioningPage, AdminVersioningViewModel>("Versioning");
        Host.Execute("type 输入标题/关键字/ID=Lantern");
        Assert.True(App.Until(() => Host.Render().Contains("[item] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Tidepool Lantern");
        Host.Execute("type 查找RJ编码=Lantern");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        // A game is no version of itself: the page shows no diff for it.
        Host.Execute("tap Tidepool Lantern #3");
        Assert.True(App.Until(() => versioning.VersionSelected), Host.Render());
        Assert.DoesNotContain("Diff", Host.Render());
        Host.Execute("tap Lantern Keeper #2");
        Assert.True(App.Until(() => Host.Render().Contains("Diff")), Host.Render());
        Host.Execute("tap 保存");
        Assert.True(App.Until(() => !versioning.PrimarySelected && !versioning.VersionSelected), Host.Render());

        // The providers' products first: one is denied.
        Open<ProspectiveProductsPage>("Prospective Products");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Fjord Ferry")), Host.Render());
        Host.Execute("tap Fjord Ferry");
        Host.Execute("tap Deny");
        Assert.True(App.Until(() => !Host.Render().Contains("Fjord Ferry")), Host.Render());

        // The external products: one goes into a game of another store, whose sources then list it;
        // the last is denied, and the page goes back to the providers' products.
        Assert.Equal("tapped", Host.Execute("tap External products"));
        Assert.True(App.Until(() => Host.Render().Contains("[button] Harbor Lights\nGame\nExternal Id: 771300\nSource: Steam\n")), Host.Render());
        // Choosing a product searches the games by its name; the admin's own search waits for that one.
        var products = (ProspectiveProductsViewModel)Host.CurrentPage!.BindingContext;
        var games = products.Games;
        Host.Execute("tap Lantern Keeper: Tides");
        Assert.True(App.Until(() => products.Games != games), Host.Render());
        Host.Execute("type Search games=Tidepool");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Tidepool Lantern");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Accept into game")), Host.Render());
        Host.Execute("tap Accept into game");
        Assert.True(App.Until(() => !Host.Render().Contains("Lantern Keeper: Tides")), Host.Render());
        games = products.Games;
        Host.Execute("tap Harbor Lights");
        Assert.True(App.Until(() => products.Games != games), Host.Render());
        Host.Execute("type Search games=Tidepool");
        Assert.True(App.Until(() => Host.Render().Contains("Zendavia\n03/14/24\nEpic Games\n")), Host.Render());
        Host.Execute("tap Deny");
        Assert.True(App.Until(() => !Host.Render().Contains("Harbor Lights") && Host.Render().Contains("[button] Gravel Rally 2")), Host.Render());

        Open<AdminGamingKeyFeaturePage>("Key Features");
        Assert.True(App.Until(() => Host.Render().Contains("Local co-op\n[check] check: off\n1\n")), Host.Render());
        Host.Execute("tap Edit #3");
        Host.Execute("tap check #4");
        Host.Execute("tap Save");
        Assert.True(App.Until(() => Host.Render().Contains("Local co-op\n[check] check: on\n1\n") && !Host.Render().Contains("[button] Save")), Host.Render());

        Reseed();
    }
}

/// <summary>Reseeding puts the whole backend back to its seed and closes the window: it runs in an app of its own.</summary>
[Collection(AppCollection.Name)]
public class AdminReseedTests(BootedApp app) : AdminTests(app), IClassFixture<BootedApp>
{
    [Fact]
    public void Headquarters_reseeds_the_backend()
    {
        // A provider's product accepted as a new game leaves the prospective products.
        Open<ProspectiveProductsPage>("Prospective Products");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Fjord Ferry")), Host.Render());
        Host.Execute("tap Fjord Ferry");
        Host.Execute("tap Accept as new");
        Assert.True(App.Until(() => !Host.Render().Contains("Fjord Ferry")), Host.Render());

        Reseed();
        // At the next start the seed's prospective products are back.
        using var again = new BootedApp();
        again.Host.Execute("type EMAIL=admin@zendavia.test");
        again.Host.Execute("type PASSWORD=Beacon#2024");
        again.Host.Execute("tap Log in");
        Assert.True(again.Until(() => again.Host.Render().Contains("[tap] Prospective Products")), again.Host.Render());
        again.Host.Execute("tap Prospective Products");
        Assert.True(again.Until(() => again.Host.CurrentPage is ProspectiveProductsPage && again.Host.Render().Contains("[button] Fjord Ferry")), again.Host.Render());
    }
}

/// <summary>The admin shell's pages as admin@zendavia.test: signing in, opening a page from the navbar, and reseeding.</summary>
public abstract class AdminTests(BootedApp app)
{
    protected BootedApp App => app;
    protected HostPlatform Host => app.Host;

    /// <summary>Signs in as the admin once, then opens the page through the admin shell's navbar.</summary>
    protected TPage Open<TPage>(string navbarItem) where TPage : Page
    {
        if (Host.CurrentPage is LoginPage)
        {
            Host.Execute("type EMAIL=admin@zendavia.test");
            Host.Execute("type PASSWORD=Beacon#2024");
            Host.Execute("tap Log in");
        }
        Assert.True(App.Until(() => Host.Window.Page is Zendavia.Shells.Admins.AppShell && Host.Render().Contains($"[tap] {navbarItem}")), Host.Render());
        Assert.Equal("tapped", Host.Execute($"tap {navbarItem}"));
        Assert.True(App.Until(() => Host.CurrentPage is TPage), Host.Render());
        return (TPage)Host.CurrentPage!;
    }

    protected TViewModel Open<TPage, TViewModel>(string navbarItem) where TPage : Page => (TViewModel)Open<TPage>(navbarItem).BindingContext;

    /// <summary>The number ("tap NAME #N") of the first button NAME after the line that shows the text.</summary>
    protected int After(string text, string button)
    {
        var lines = Host.Render().Split('\n');
        var row = Array.FindIndex(lines, l => l.Contains(text));
        return lines.Take(Array.FindIndex(lines, row, l => l == $"[button] {button}") + 1).Count(l => l == $"[button] {button}");
    }

    /// <summary>The views of the page in front, of the given type; read on the UI thread.</summary>
    protected T[] Descendants<T>()
    {
        var page = Host.CurrentPage!;
        return Host.Dispatcher.Run(() => ((IVisualTreeElement)page).GetVisualTreeDescendants().OfType<T>().ToArray());
    }

    /// <summary>Puts the backend back to its seed from headquarters; the app closes its window.</summary>
    protected void Reseed()
    {
        Open<AdminPage>("Admin hq");
        Host.Execute("tap App info");
        Assert.True(App.Until(() => Host.Render().Contains("[button] Reseed demo")), Host.Render());
        Host.Execute("tap Reseed demo");
        Assert.True(App.Until(() => Host.Render().StartsWith("== (no window shown)")), Host.Render());
    }
}
