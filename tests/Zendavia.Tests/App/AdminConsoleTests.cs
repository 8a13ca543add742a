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
        Open<AdminPage>();
        Host.Execute("tap Users");
        Host.Execute("type Search for users=ben@");
        Host.Execute("tap Email");
        Assert.True(app.Until(() => Host.Render().Contains("[item] ben@zendavia.test")), Host.Render());
        Assert.DoesNotContain("ada@zendavia.test", Host.Render());

        // A new basis clears the text; the display name finds its account too.
        var headquarters = (AdminViewModel)Host.CurrentPage!.BindingContext;
        Host.Dispatcher.Run(() => headquarters.SelectedBasis = "Name");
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
        var builds = Open<AdminProductBuildPage, AdminProductBuildViewModel>();
        Host.Execute("type Search games=Tidepool");
        Assert.True(app.Until(() => builds.Games.Count == 1), Host.Render());
        Host.Dispatcher.Run(async () => { await builds.SelectGameCommand.ExecuteAsync(builds.Games[0]); return 0; });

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
        Upload("1.0.0");
        Assert.True(app.Until(() =>
        {
            Host.Execute("tap Refresh builds");
            return builds.ProductBuilds is [{ Version: "1.0.0", IsValid: true }];
        }), Host.Render());

        // A second build of the same version is refused, and the page says why.
        Upload("1.0.0");
        Assert.True(app.Until(() => Host.Render().Contains("-- alert: Error\nBuildExists")), Host.Render());
        Host.Execute("back");
        Host.Execute("tap Refresh builds");
        Assert.True(app.Until(() => builds.ProductBuilds.Count == 1), Host.Render());
    }

    [Fact]
    public void Kollection_lists_show_a_reorder_of_the_enabled_lists_until_it_is_cancelled()
    {
        var lists = Open<KollectionListsPage, KollectionListsViewModel>();
        Assert.True(app.Until(() => Order() is ["Cozy evenings", "Fast and loud"]), Host.Render());

        // The row's down arrow moves Cozy evenings below Fast and loud.
        var row = lists.EnabledLists.Single(l => l.Name == "Cozy evenings");
        var arrows = Descendants<Button>().Where(b => b.BindingContext == row && string.IsNullOrEmpty(b.Text)).ToArray();
        Host.Dispatcher.Run(() =>
        {
            ((IButtonController)arrows[1]).SendClicked();
            return 0;
        });
        Assert.True(app.Until(() => Order() is ["Fast and loud", "Cozy evenings"]), Host.Render());
        Assert.Contains("[button] Save", Host.Render());

        Host.Execute("tap Cancel");
        Assert.True(app.Until(() => Order() is ["Cozy evenings", "Fast and loud"]), Host.Render());

        // The enabled rows in the order shown: their name entries.
        string?[] Order() => Descendants<Entry>().Where(e => e.BindingContext is Zendavia.Models.Admins.AdminKollectionList).Select(e => e.Text).ToArray();
    }

    [Fact]
    public void Events_show_a_created_set_which_can_then_be_edited()
    {
        var events = Open<AdminKollectionSetsPage, AdminKollectionSetsViewModel>();
        Assert.True(app.Until(() => !events.IsSwitchingPlatform), Host.Render());
        var before = events.KollectionSets.Count;

        // A set needs a name.
        Host.Execute("tap Create");
        Assert.Equal(before, events.KollectionSets.Count);

        Host.Execute("type New kollection set name...=Spring Festival");
        Host.Execute("tap Create");
        Assert.True(app.Until(() => !events.IsSwitchingPlatform && events.KollectionSets.Any(s => s.Name == "Spring Festival")), Host.Render());
        Assert.Contains("Spring Festival", Host.Render());

        // The list's rows are its template's, as the platform builds them.
        var created = events.KollectionSets.Single(s => s.Name == "Spring Festival");
        var list = Host.CurrentPage!.FindByName<CollectionView>("KollectionSetsCollection");
        Host.Dispatcher.Run(() =>
        {
            var row = (View)list.ItemTemplate.CreateContent();
            row.BindingContext = created;
            row.Parent = list;
            ((IButtonController)((IVisualTreeElement)row).GetVisualTreeDescendants().OfType<Button>().First(b => b.Text == "Edit")).SendClicked();
            return 0;
        });
        Assert.True(app.Until(() => events.Editing && events.EnabledKollectionSets.Contains(created)), Host.Render());
        Assert.Contains("[button] Save", Host.Render());
    }

    [Fact]
    public void Kai_queries_are_listed_created_edited_and_deleted()
    {
        var kai = Open<KaiQueryPage, KaiQueryViewModel>();
        Assert.True(app.Until(() => Host.Render().Contains("[entry] entry: Competitive racing games")), Host.Render());

        // A query needs a title.
        Host.Execute("type Query=Which strategy games are calm?");
        Host.Execute("tap Create");
        Assert.DoesNotContain(kai.PlainQueries, q => q.Query == "Which strategy games are calm?");

        Host.Execute("type Title=Quiet strategy");
        Host.Execute("tap Create");
        Assert.True(app.Until(() => kai.PlainQueries.Any(q => q.Title == "Quiet strategy")), Host.Render());
        var created = kai.PlainQueries.Single(q => q.Title == "Quiet strategy");

        Tap("Edit", created);
        Assert.True(app.Until(() => kai.EnabledQueries.Contains(created)), Host.Render());

        Tap("Delete", created);
        Assert.True(app.Until(() => !kai.PlainQueries.Contains(created) && !kai.EnabledQueries.Contains(created)), Host.Render());
        Assert.DoesNotContain("Quiet strategy", Host.Render());
    }

    [Fact]
    public void Game_filters_save_a_named_filter_with_its_genres()
    {
        var filters = Open<AdminGameFiltersPage, AdminGameFiltersViewModel>();
        Assert.True(app.Until(() => Host.Render().Contains("[button] Puzzle")), Host.Render());
        Host.Execute("tap Puzzle");
        Assert.True(app.Until(() => Host.Render().Contains("[check] check: on\n[button] Puzzle")), Host.Render());

        // A filter needs a name.
        Host.Execute("tap Save filter");
        Assert.DoesNotContain(filters.Filters, f => f.GenreListString.Contains("Puzzle"));

        Host.Execute("type Filter name=Cozy picks");
        Host.Execute("tap Save filter");
        Assert.True(app.Until(() => filters.Filters.Any(f => f.Name == "Cozy picks" && f.GenreListString.Contains("Puzzle"))), Host.Render());
        Assert.Contains("Cozy picks", Host.Render());
    }

    [Fact]
    public void A_feature_flag_switched_on_the_flags_page_is_what_the_flag_then_answers()
    {
        var flags = Open<AdminFeatureFlagsPage, AdminFeatureFlagsViewModel>();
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
    public void Versioning_prospective_products_and_key_features_open_from_the_navbar()
    {
        var versioning = Open<AdminVersioningPage, AdminVersioningViewModel>();
        Host.Execute("type 输入标题/关键字/ID=Lantern");
        Assert.True(app.Until(() => versioning.PrimaryGames.Count == 2), Host.Render());

        var prospective = Open<ProspectiveProductsPage, ProspectiveProductsViewModel>();
        Assert.True(app.Until(() => Host.Render().Contains("Fjord Ferry")), Host.Render());
        // The card is covered by its select button, which has no text.
        Tap("", prospective.ProspectiveExternalProviderProducts.Single(p => p.Name == "Fjord Ferry"));
        Host.Execute("tap Deny");
        Assert.True(app.Until(() => !Host.Render().Contains("Fjord Ferry")), Host.Render());

        Open<AdminGamingKeyFeaturePage>();
        Assert.True(app.Until(() => Host.Render().Contains("Controller support")), Host.Render());
    }

    /// <summary>Signs in as the admin once, then opens the page through the admin shell's navbar.</summary>
    TPage Open<TPage>() where TPage : Page
    {
        if (Host.CurrentPage is LoginPage)
        {
            Host.Execute("type EMAIL=admin@zendavia.test");
            Host.Execute("type PASSWORD=Beacon#2024");
            Host.Execute("tap Log in");
        }
        Assert.True(app.Until(() => Host.Window.Page is Zendavia.Shells.Admins.AppShell), Host.Render());
        var shell = (Zendavia.Shells.Admins.AppShell)Host.Window.Page!;
        Host.Dispatcher.Run(() =>
        {
            shell.ViewModel.SelectFlyoutCommand.Execute(shell.Items.Cast<FlyoutItem>().Single(i => i.CurrentItem.CurrentItem is IShellContentController { Page: TPage }));
            return 0;
        });
        Assert.True(app.Until(() => Host.CurrentPage is TPage), Host.Render());
        return (TPage)Host.CurrentPage!;
    }

    TViewModel Open<TPage, TViewModel>() where TPage : Page => (TViewModel)Open<TPage>().BindingContext;

    /// <summary>The views of the page in front, of the given type; read on the UI thread.</summary>
    T[] Descendants<T>()
    {
        var page = Host.CurrentPage!;
        return Host.Dispatcher.Run(() => ((IVisualTreeElement)page).GetVisualTreeDescendants().OfType<T>().ToArray());
    }

    /// <summary>Clicks the button showing <paramref name="text"/> (or none) in the row of <paramref name="item"/>.</summary>
    void Tap(string text, object item)
    {
        var button = Descendants<Button>().First(b => (b.Text ?? "") == text && b.BindingContext == item);
        Host.Dispatcher.Run(() =>
        {
            ((IButtonController)button).SendClicked();
            return 0;
        });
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
        var admin = (AdminViewModel)host.CurrentPage!.BindingContext;
        Assert.True(app.Until(() =>
        {
            host.Dispatcher.Run(async () => { await admin.SearchEmail("ben@"); return 0; });
            return admin.Accounts is null;
        }), host.Render());
    }
}
