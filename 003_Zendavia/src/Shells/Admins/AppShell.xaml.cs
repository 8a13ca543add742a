/*
 * Builds the admin shell's navigation once, at construction. Each admin page is resolved from the
 * service provider and wrapped in a flyout item added to the shell's Items. Each item is mirrored
 * by a view in AdminNavbar, built from a shared flyout template, whose binding context is that
 * flyout item and whose button command is the view model's SelectFlyoutCommand.
 */
using SimpleToolkit.SimpleShell;
using Zendavia.Controls;
using Zendavia.Shells.Abstractions;
using Zendavia.ShellViewModels.Admins;
using Zendavia.Services;
using Zendavia.Templates.DataTemplates.FlyoutItemTemplates;
using Zendavia.Resources.Strings;
using Zendavia.Pages.Admins;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Shells.Admins;

public partial class AppShell : AppShellBase
{
    private static readonly AdminFlyout FlyoutTemplate = new();

    private readonly IServiceProvider _serviceProvider;

    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx, IServiceProvider serviceProvider) : base(viewModel, ctx)
    {
        _serviceProvider = serviceProvider;
        InitializeComponent();
        BindingContext = ViewModel;
        // Must run after _serviceProvider is assigned and InitializeComponent has created
        // AdminNavbar, since AddFlyoutItem uses both.
        InitializeShellStructure();
    }

    private void InitializeShellStructure()
    {
        // Clearing both collections first keeps them in step: one navbar view per flyout item, in
        // the same order.
        Items.Clear();
        AdminNavbar.Children.Clear();

        // Call order here sets the order of entries in the flyout and the navbar.
        AddFlyoutItem<AdminPage>(Strings.Common_Navigation_AdminHq);
        AddFlyoutItem<AdminProductBuildPage>(Strings.Common_Navigation_Builds);
        AddFlyoutItem<KollectionListsPage>("Kollections");
        AddFlyoutItem<AdminFeatureFlagsPage>("Feature Flags");
        AddFlyoutItem<AdminKollectionSetsPage>("Events");
        AddFlyoutItem<KaiQueryPage>("Kai Queries");
        AddFlyoutItem<AdminSuggestedGamePage>("Suggested Games");
        AddFlyoutItem<AdminGameFiltersPage>("Admin Filters");
        AddFlyoutItem<AdminProductLinksPage>("Links");
        AddFlyoutItem<AdminSolrelioSkinPrioritiesPage>("Skins");
        AddFlyoutItem<AdminReframeReviewPage>("Trailer Review");
        AddFlyoutItem<AdminVersioningPage>("Versioning");
        AddFlyoutItem<ProspectiveProductsPage>("Prospective Products");
        AddFlyoutItem<AdminGamingKeyFeaturePage>("Key Features");
    }

    private void AddFlyoutItem<TPage>(string title) where TPage : Page
    {
        var flyoutItem = new FlyoutItem
        {
            Title = title,
            Style = GetResource<Style>("AdminFlyout")
        };

        flyoutItem.Items.Add(new ShellContent
        {
            Content = _serviceProvider.GetRequiredService<TPage>()
        });

        Items.Add(flyoutItem);

        var flyoutContent = (View)FlyoutTemplate.CreateContent();
        flyoutContent.BindingContext = flyoutItem;
        var button = flyoutContent.FindByName<ContentButton>("FlyoutButton");
        // Without an element named FlyoutButton, the view is still added but has no command.
        if (button != null)
        {
            button.SetBinding(
                ContentButton.CommandProperty,
                new Binding(nameof(ViewModel.SelectFlyoutCommand), source: ViewModel));
        }

        AdminNavbar.Children.Add(flyoutContent);
    }

    private T? GetResource<T>(string key) where T : class
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value as T;
        }

        // When Application.Current is null, the comparison with true is false and the lookup falls
        // through to null.
        if (Application.Current?.Resources.TryGetValue(key, out value) == true)
        {
            return value as T;
        }

        return null;
    }
}
