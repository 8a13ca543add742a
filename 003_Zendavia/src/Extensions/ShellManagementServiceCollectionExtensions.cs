/*
 * Registers one ShellManagementService as a singleton, built by a factory that pulls its
 * dependencies from the container, then exposes that same instance as INavigationService.
 */
using Zendavia.Routing;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Events;
using Zendavia.ShellViewModels;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Zendavia.Extensions;

public static class ShellManagementServiceCollectionExtensions
{
    public static IServiceCollection ConfigureShellsByRole(
        this IServiceCollection services,
        Action<IShellManagementService>? configureDelegate = null)
    {
        // TryAddSingleton does nothing if the interface is already registered, in which case this
        // factory and configureDelegate are never used.
        services.TryAddSingleton<IShellManagementService>((svc) =>
        {
            IHoverEffectManagementService hoverEffectManagementService = svc.GetRequiredService<IHoverEffectManagementService>();
            IConnectivityService connectivityService = svc.GetRequiredService<IConnectivityService>();
            IMainThreadDispatcher mainThreadDispatcher =  svc.GetRequiredService<IMainThreadDispatcher>();
            IZendaviaPreferences preferenceManagementService =  svc.GetRequiredService<IZendaviaPreferences>();
            var shellManagementService = new ShellManagementService(
                hoverEffectManagementService,
                connectivityService,
                mainThreadDispatcher,
                preferenceManagementService,
                svc,
                svc.GetRequiredService<Windowing.IWindowRegistry<Windowing.ZendaviaWindow>>()
            );
            // The delegate runs once, on first resolution, before any caller receives the
            // instance, so its configuration is already in place when the service is first used.
            configureDelegate?.Invoke(shellManagementService);
            return shellManagementService;
        });

        // Forwarding to the shell service means both interfaces share one object and its state;
        // this compiles only because IShellManagementService converts implicitly to
        // INavigationService.
        services.TryAddSingleton<INavigationService>((svc) =>
            svc.GetRequiredService<IShellManagementService>()
        );

        return services;
    }
}
