/*
 * Registers the app's shell types, the role-to-shell mapping and the shell view models with the
 * container. Shells and view models are transient, so each request builds a new instance, while
 * the initialization context and page scope tracker are scoped and shared within one DI scope.
 * Role shells go through ConfigureShellsByRole, which adds the shell management singleton and
 * applies the Gamer and Admin mappings when that singleton is first resolved.
 */
using Zendavia.Routing;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Events;
using Zendavia.ShellViewModels;
using Zendavia.Shells;
using Zendavia.Shells.AmazonLuna;
using Zendavia.Shells.GeForceNOW;
using Zendavia.Shells.QUARORIO;
using Zendavia.Shells.ZendaviaLaunchCard;
using Zendavia.Shells.ZendaviaWebView;
using Zendavia.Shells.Kollection;
using Zendavia.Shells.Neopets;
using Zendavia.Shells.Organizations;
using Zendavia.Shells.Selvitix;
using Zendavia.Shells.Ixtelin;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Extensions;

public static class ShellServiceCollectionExtensions
{
    public static IServiceCollection AddShells(this IServiceCollection services)
    {
        // Host shells
        services.AddTransient<Zendavia.Shells.AppShell>();
        services.AddTransient<GamerAppShell>();
        services.AddTransient<Zendavia.Shells.Admins.AppShell>();

        // Platform shells
        services.AddTransient<Zendavia.Shells.AmazonLuna.AppShell>();
        services.AddTransient<Zendavia.Shells.GeForceNOW.GeForceNOWShell>();
        services.AddTransient<Zendavia.Shells.QUARORIO.AppShell>();
        services.AddTransient<Zendavia.Shells.ZendaviaLaunchCard.AppShell>();
        services.AddTransient<Zendavia.Shells.ZendaviaWebView.AppShell>();
        services.AddTransient<Zendavia.Shells.Kollection.AppShell>();
        services.AddTransient<Zendavia.Shells.Neopets.AppShell>();
        services.AddTransient<Zendavia.Shells.Organizations.AppShell>();
        services.AddTransient<Zendavia.Shells.Selvitix.AppShell>();
        services.AddTransient<Zendavia.Shells.Ixtelin.AppShell>();

        // WT shells
        services.AddTransient<Zendavia.Shells.Account.Registration.AppShell>();
        services.AddTransient<Zendavia.Shells.Account.Deletion.AppShell>();
        services.AddTransient<Zendavia.Shells.Friends.FriendsAppShell>();
        services.AddTransient<Zendavia.Shells.XboxCloud.AppShell>();

        // Scoped lifetime gives one context and one tracker per DI scope, shared by everything
        // resolved within that scope; resolved from the root provider instead, they would live as
        // long as the root.
        services.AddScoped<ShellInitializationContext>();
        services.AddScoped<PageScopeTracker>();
        // Only GamerAppShell and the admin AppShell are mapped to roles here. If a shell
        // management service was registered earlier, TryAddSingleton skips this registration and
        // these mappings are not applied.
        services.ConfigureShellsByRole(shells =>
        {
            shells.RegisterRoleShell<GamerAppShell>(Role.Gamer);
            shells.RegisterRoleShell<Zendavia.Shells.Admins.AppShell>(Role.Admin);
        });

        // View models are transient, so a shell resolving its view model gets a fresh one each
        // time rather than state left over from a previous shell.
        services.AddTransient<Zendavia.ShellViewModels.GamerShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Admins.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.AmazonLuna.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.GeForceNOW.GeForceNOWShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.QUARORIO.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.ZendaviaLaunchCard.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.ZendaviaWebView.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Kollection.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Neopets.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Organizations.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Selvitix.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Ixtelin.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Account.Registration.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Account.Deletion.ShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.Friends.FriendsShellViewModel>();
        services.AddTransient<Zendavia.ShellViewModels.XboxCloud.ShellViewModel>();

        return services;
    }
}
