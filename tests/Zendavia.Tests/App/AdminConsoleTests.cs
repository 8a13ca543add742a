using Zendavia.Host;
using Zendavia.Pages;
using Zendavia.Pages.Admins;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Tests.App;

/// <summary>The admin console's jobs, each opened from the admin shell's navbar as admin@zendavia.test.</summary>
[Collection(AppCollection.Name)]
public class AdminConsoleTests(BootedApp app) : IClassFixture<BootedApp>
{
    HostPlatform Host => app.Host;

    [Fact]
    public void Headquarters_finds_accounts_by_email_and_by_display_name()
    {
        Open<AdminPage>("Admin hq");
        Host.Execute("tap Users");
        Host.Execute("type Search for users=ben@");
        Host.Execute("tap Email");
        // Each account shows its e-mail and its display name.
        Assert.True(app.Until(() => Host.Render().Contains("[item] ben@zendavia.test\n[item] Ben\n")), Host.Render());
        Assert.DoesNotContain("ada@zendavia.test", Host.Render());

        // A new basis clears the text; the display name finds its account too.
        Host.Execute("tap Search by");
        Host.Execute("tap Name");
        Assert.Contains("[entry] Search for users: \n", Host.Render());
        Host.Execute("type Search for users=Ada");
        Host.Execute("tap Display name");
        Assert.True(app.Until(() => Host.Render().Contains("[item] ada@zendavia.test")), Host.Render());
    }

    [Fact]
    public void Product_builds_create_upload_and_validate_a_build_and_refuse_a_repeated_version()
    {
        var folder = Directory.CreateTempSubdirectory("zendavia-build").FullName;
        File.WriteAllText(Path.Combine(folder, "lantern.exe"), "a game");
        var builds = Open<AdminProductBuildPage, AdminProductBuildViewModel>("Builds");
        Host.Execute("type Search games=Lantern");
        // Only games Zendavia itself ships can have builds: Tidepool Lantern, not Lantern Keeper; its
        // card names each of its sources.
        Assert.True(app.Until(() => Host.Render().Contains("External Games\nSteam\n")), Host.Render());
        Assert.DoesNotContain("Lantern Keeper", Host.Render());
        Host.Execute("tap Tidepool Lantern");

        void Upload(string version)
        {
            Host.Execute("tap New build");
            Host.Execute($"type Version={version}");
            Host.Execute($"type Directory={folder}");
            Host.Execute($"type Executable={Path.Combine(folder, "lantern.exe")}");
            Host.Execute("tap Confirm upload");
            Assert.True(app.Until(() => builds.IsFocusProductBuilds), Host.Render());
        }

        // The zip is uploaded to the address the build gets, then validated.
        Upload("1.1.0");
        Assert.True(app.Until(() =>
        {
            Host.Execute("tap Refresh builds");
            return builds.ProductBuilds is [{ Version: "1.1.0", IsValid: true }, { Version: "1.0.0" }];
        }), Host.Render());

        // A second build of the same version is refused, and the page says why.
        Upload("1.1.0");
        Assert.True(app.Until(() => Host.Render().Contains("-- alert: Error\nBuildExists")), Host.Render());
        Host.Execute("back");
        Host.Execute("tap Refresh builds");
        Assert.True(app.Until(() => builds.ProductBuilds.Count == 2), Host.Render());
    }

    [Fact]
    public void Kollection_lists_reorder_until_cancelled_and_a_new_list_gets_games()
    {
        Open<KollectionListsPage>("Kollections");
        Assert.True(app.Until(() => Order() is ["Cozy evenings", "Fast and loud"]), Host.Render());

        // The row's down arrow moves Cozy evenings below Fast and loud.
        Host.Execute("tap Cozy evenings #2");
        Assert.True(app.Until(() => Order() is ["Fast and loud", "Cozy evenings"]), Host.Render());
        Host.Execute("tap Cancel");
        Assert.True(app.Until(() => Order() is ["Cozy evenings", "Fast and loud"]), Host.Render());

        // A list needs a name; a new one is listed disabled, and its games are searched and added.
        Host.Execute("tap Create");
        Host.Execute("type New list=Rainy days");
        Host.Execute("tap Create");
        Assert.True(app.Until(() => Host.Render().Contains("Rainy days\n[check] switch: off")), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(app.Until(() => Host.CurrentPage is KollectionGamesPage), Host.Render());
        Host.Execute("type entry #2=Lantern");
        Host.Execute("tap Add the Following Games...");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Tidepool Lantern #2");
        Host.Execute("tap Lantern Keeper #2");
        Assert.True(app.Until(() => Host.Render().Contains("[item] 2\n[item] Lantern Keeper")), Host.Render());
        Host.Execute("tap Save Changes");
        Assert.True(app.Until(() => Host.CurrentPage is KollectionListsPage), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(app.Until(() => Host.Render().Contains("[item] 1\n[item] Tidepool Lantern")), Host.Render());

        // The enabled rows in the order shown: their name entries.
        string?[] Order() => Descendants<Entry>().Where(e => e.BindingContext is Zendavia.Models.Admins.AdminKollectionList).Select(e => e.Text).ToArray();
    }

    [Fact]
    public void Events_show_a_created_set_whose_kollection_then_gets_games()
    {
        var events = Open<AdminKollectionSetsPage, AdminKollectionSetsViewModel>("Events");
        Assert.True(app.Until(() => !events.IsSwitchingPlatform && Host.Render().Contains("[button] Edit Kollections")), Host.Render());

        // A set needs a name.
        var before = events.KollectionSets.Count;
        Host.Execute("tap Create");
        Assert.Equal(before, events.KollectionSets.Count);

        Host.Execute("type New kollection set name...=Spring Festival");
        Host.Execute("tap Create");
        Assert.True(app.Until(() => !events.IsSwitchingPlatform && Host.Render().Contains("[item] Spring Festival")), Host.Render());
        Host.Execute("tap Edit #2");
        Assert.True(app.Until(() => Host.Render().Contains("[entry] entry: Spring Festival") && Host.Render().Contains("[button] Save")), Host.Render());

        // Its kollections page names the set, and a kollection's games are searched on desktop too.
        Host.Execute("tap Edit Kollections #2");
        Assert.True(app.Until(() => Host.Render().Contains("[picker] picker: Spring Festival")), Host.Render());
        Host.Execute("type entry=Spring picks");
        Host.Execute("tap Create");
        // The page takes no edit while it reloads the set's kollections.
        Assert.True(app.Until(() => Host.Render().Contains("[item] Spring picks") && Host.CurrentPage?.BindingContext is AdminKollectionsViewModel { CanEditKollections: true }), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(app.Until(() => Host.CurrentPage is AdminKollectionGamesPage), Host.Render());
        Host.Execute("type entry #2=Keeper");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Lantern Keeper")), Host.Render());
        Host.Execute("tap Lantern Keeper");
        Assert.True(app.Until(() => Host.Render().Contains("[item] 1\n[item] Lantern Keeper")), Host.Render());
        Host.Execute("tap Save");
        Assert.True(app.Until(() => Host.CurrentPage?.BindingContext is AdminKollectionsViewModel { CanEditKollections: true }), Host.Render());
        Host.Execute("tap Edit Games");
        Assert.True(app.Until(() => Host.CurrentPage is AdminKollectionGamesPage && Host.Render().Contains("[item] Lantern Keeper")), Host.Render());
    }

    [Fact]
    public void Kai_queries_are_listed_created_edited_and_deleted()
    {
        var kai = Open<KaiQueryPage, KaiQueryViewModel>("Kai Queries");
        Assert.True(app.Until(() => Host.Render().Contains("[entry] entry: Competitive racing games")), Host.Render());

        // A query needs a title.
        Host.Execute("type Query=Which strategy games are calm?");
        Host.Execute("tap Create");
        Assert.DoesNotContain(kai.PlainQueries, q => q.Query == "Which strategy games are calm?");

        Host.Execute("type Title=Quiet strategy");
        Host.Execute("tap Create");
        Assert.True(app.Until(() => Host.Render().Contains("Quiet strategy\n[check] switch: off")), Host.Render());
        var created = kai.PlainQueries.Single(q => q.Title == "Quiet strategy");

        // Edit moves it into the enabled rows.
        Host.Execute($"tap Edit #{After("Quiet strategy", "Edit")}");
        Assert.True(app.Until(() => kai.EnabledQueries.Contains(created)), Host.Render());

        // The enabled row edits it in place; its own row in the list deletes it.
        Host.Execute($"tap Delete #{After("entry: Quiet strategy", "Delete")}");
        Assert.True(app.Until(() => !Host.Render().Contains("Quiet strategy")), Host.Render());
        Assert.DoesNotContain(created, kai.EnabledQueries);
    }

    [Fact]
    public void Suggested_games_are_added_once_each_reordered_and_saved()
    {
        Open<AdminSuggestedGamePage>("Suggested Games");
        Host.Execute("type Search Games=a");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Lantern Keeper");
        Host.Execute("tap Gravel Rally 2");
        // A game already suggested is not added twice.
        Host.Execute("tap Lantern Keeper");
        Assert.True(app.Until(() => Host.Render().Contains("1\nLantern Keeper\n[button] Remove\n[button] Button\n[button] Button\n2\nGravel Rally 2\n[button] Remove\n[entry]")), Host.Render());

        // Gravel Rally 2's up arrow puts it first; the saved order is what the page loads again.
        Host.Execute("tap Button #3");
        Host.Execute("tap Save");
        Assert.True(app.Until(() => !Host.Render().Contains("[button] Save")), Host.Render());
        Open<AdminPage>("Admin hq");
        Open<AdminSuggestedGamePage>("Suggested Games");
        Assert.True(app.Until(() => Host.Render().Contains("1\nGravel Rally 2\n[button] Remove\n[button] Button\n[button] Button\n2\nLantern Keeper")), Host.Render());

        // The gamers' suggestions go back to their own.
        Host.Execute("tap Remove");
        Host.Execute("tap Remove");
        Host.Execute("tap Save");
        Assert.True(app.Until(() => !Host.Render().Contains("[button] Remove")), Host.Render());
    }

    [Fact]
    public void Game_filters_save_a_named_filter_with_its_genres()
    {
        Open<AdminGameFiltersPage>("Admin Filters");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Puzzle")), Host.Render());
        Host.Execute("tap Puzzle");
        Assert.True(app.Until(() => Host.Render().Contains("[check] check: on\n[button] Puzzle")), Host.Render());

        // A filter needs a name.
        Host.Execute("tap Save filter");
        Assert.DoesNotContain("[button] Delete", Host.Render());

        Host.Execute("type Filter name=Cozy picks");
        Host.Execute("tap Save filter");
        Assert.True(app.Until(() => Host.Render().Contains("[item] Cozy picks\n[item] Puzzle")), Host.Render());

        // The gamers' suggested filters go back to their own.
        Host.Execute("tap Delete");
        Assert.True(app.Until(() => !Host.Render().Contains("Cozy picks")), Host.Render());
    }

    [Fact]
    public void Product_links_refuse_an_address_that_is_not_one_and_keep_a_good_one()
    {
        Open<AdminProductLinksPage>("Links");
        Host.Execute("type Search...=Keeper");
        Assert.True(app.Until(() => Host.Render().Contains("[item] Lantern Keeper")), Host.Render());
        Host.Execute("tap Lantern Keeper");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Add Link")), Host.Render());

        Host.Execute("tap Add Link");
        Host.Execute("type entry=not an address");
        Host.Execute("tap Save");
        Assert.True(app.Until(() => !Host.Render().Contains("not an address")), Host.Render());

        Host.Execute("tap Add Link");
        Host.Execute("type entry=https://www.greenmangaming.com/games/lantern-keeper");
        Host.Execute("tap Save");
        Assert.True(app.Until(() => Host.Render().Contains("[item] GreenManGaming\n[item] https://www.greenmangaming.com/games/lantern-keeper")), Host.Render());

        Host.Execute("tap Delete");
        Assert.True(app.Until(() => !Host.Render().Contains("GreenManGaming")), Host.Render());
    }

    [Fact]
    public void Skin_priorities_refuse_a_priority_that_is_no_number_and_order_by_a_saved_one()
    {
        Open<AdminSolrelioSkinPrioritiesPage>("Skins");
        Assert.True(app.Until(() => Host.Render().Contains("[item] Halloween")), Host.Render());
        Assert.True(Host.Render().IndexOf("[item] Halloween") < Host.Render().IndexOf("[item] Solrelio"), Host.Render());

        Host.Execute("type entry #2=high");
        Host.Execute("tap Save #2");
        Assert.True(app.Until(() => Host.Render().Contains("[item] Enter a whole number")), Host.Render());

        // The higher priority comes first; the gamers' order goes back after.
        void Priority(int row, string priority)
        {
            Host.Execute($"type entry #{row}={priority}");
            Host.Execute($"tap Save #{row}");
        }
        Priority(2, "3");
        Assert.True(app.Until(() => Host.Render().IndexOf("[item] Solrelio") is > 0 and var s && s < Host.Render().IndexOf("[item] Halloween")), Host.Render());
        Priority(1, "1");
        Assert.True(app.Until(() => Host.Render().IndexOf("[item] Halloween") is > 0 and var h && h < Host.Render().IndexOf("[item] Solrelio")), Host.Render());
    }

    [Fact]
    public void A_feature_flag_switched_on_the_flags_page_is_what_the_flag_then_answers()
    {
        var flags = Open<AdminFeatureFlagsPage, AdminFeatureFlagsViewModel>("Feature Flags");
        Assert.True(app.Until(() => flags.FeatureFlags.Count > 0), Host.Render());
        var flag = flags.FeatureFlags[0];
        var was = flag.IsEnabled;

        // A click on the first flag's switch saves the change, which the app's flag reads then answer.
        Assert.Equal("tapped", Host.Execute("tap switch"));
        Assert.True(app.Until(() => flag.PersistedIsEnabled != was), Host.Render());
        var reader = Host.Services.GetRequiredService<Zendavia.Services.IFeatureFlagService>();
        Assert.Equal(!was, Host.Dispatcher.Run(() => reader.GetFlag(flag.Name)));
    }

    [Fact]
    public void Versioning_prospective_products_and_key_features_save_their_changes()
    {
        var versioning = Open<AdminVersioningPage, AdminVersioningViewModel>("Versioning");
        Host.Execute("type 输入标题/关键字/ID=Lantern");
        Assert.True(app.Until(() => Host.Render().Contains("[item] Tidepool Lantern")), Host.Render());
        Host.Execute("tap Tidepool Lantern");
        Host.Execute("type 查找RJ编码=Lantern");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Tidepool Lantern")), Host.Render());
        // A game is no version of itself: the page shows no diff for it.
        Host.Execute("tap Tidepool Lantern #3");
        Assert.True(app.Until(() => versioning.VersionSelected), Host.Render());
        Assert.DoesNotContain("Diff", Host.Render());
        Host.Execute("tap Lantern Keeper #2");
        Assert.True(app.Until(() => Host.Render().Contains("Diff")), Host.Render());
        Host.Execute("tap 保存");
        Assert.True(app.Until(() => !versioning.PrimarySelected && !versioning.VersionSelected), Host.Render());

        Open<ProspectiveProductsPage>("Prospective Products");
        Assert.True(app.Until(() => Host.Render().Contains("[button] Fjord Ferry")), Host.Render());
        Host.Execute("tap Fjord Ferry");
        Host.Execute("tap Deny");
        Assert.True(app.Until(() => !Host.Render().Contains("Fjord Ferry")), Host.Render());

        Open<AdminGamingKeyFeaturePage>("Key Features");
        Assert.True(app.Until(() => Host.Render().Contains("Local co-op\n[check] check: off\n1\n")), Host.Render());
        Host.Execute("tap Edit #3");
        Host.Execute("tap check #4");
        Host.Execute("tap Save");
        Assert.True(app.Until(() => Host.Render().Contains("Local co-op\n[check] check: on\n1\n") && !Host.Render().Contains("[button] Save")), Host.Render());
    }

    /// <summary>Signs in as the admin once, then opens the page through the admin shell's navbar.</summary>
    TPage Open<TPage>(string navbarItem) where TPage : Page
    {
        if (Host.CurrentPage is LoginPage)
        {
            Host.Execute("type EMAIL=admin@zendavia.test");
            Host.Execute("type PASSWORD=Beacon#2024");
            Host.Execute("tap Log in");
        }
        Assert.True(app.Until(() => Host.Window.Page is Zendavia.Shells.Admins.AppShell && Host.Render().Contains($"[tap] {navbarItem}")), Host.Render());
        Assert.Equal("tapped", Host.Execute($"tap {navbarItem}"));
        Assert.True(app.Until(() => Host.CurrentPage is TPage), Host.Render());
        return (TPage)Host.CurrentPage!;
    }

    TViewModel Open<TPage, TViewModel>(string navbarItem) where TPage : Page => (TViewModel)Open<TPage>(navbarItem).BindingContext;

    /// <summary>The number ("tap NAME #N") of the first button NAME after the line that shows the text.</summary>
    int After(string text, string button)
    {
        var lines = Host.Render().Split('\n');
        var row = Array.FindIndex(lines, l => l.Contains(text));
        return lines.Take(Array.FindIndex(lines, row, l => l == $"[button] {button}") + 1).Count(l => l == $"[button] {button}");
    }

    /// <summary>The views of the page in front, of the given type; read on the UI thread.</summary>
    T[] Descendants<T>()
    {
        var page = Host.CurrentPage!;
        return Host.Dispatcher.Run(() => ((IVisualTreeElement)page).GetVisualTreeDescendants().OfType<T>().ToArray());
    }
}

/// <summary>Reseeding puts the whole backend back to its seed, this app's session included: it runs in an app of its own.</summary>
[Collection(AppCollection.Name)]
public class AdminReseedTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void Headquarters_reseeds_the_backend()
    {
        var host = app.Host;
        host.Execute("type EMAIL=admin@zendavia.test");
        host.Execute("type PASSWORD=Beacon#2024");
        host.Execute("tap Log in");
        Assert.True(app.Until(() => host.CurrentPage is AdminPage && host.Render().Contains("Number Of Admins: 1")), host.Render());
        host.Execute("tap Users");
        host.Execute("type Search for users=ben@");
        host.Execute("tap Email");
        Assert.True(app.Until(() => host.Render().Contains("[item] ben@zendavia.test")), host.Render());

        host.Execute("tap App info");
        host.Execute("tap Reseed demo");
        // The reseeded backend no longer knows this sign-in, so the same search finds nothing.
        Assert.True(app.Until(() =>
        {
            host.Execute("tap Users");
            host.Execute("tap Email");
            return !host.Render().Contains("[item] ben@zendavia.test");
        }), host.Render());
    }
}
