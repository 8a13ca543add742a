/*
 * Registers three role route strategies under one interface, so GetServices returns all three in
 * this order, while a single GetService returns only the last, NoneRouteStrategy.
 */
using Zendavia.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Extensions;

public static class RoutingStrategyServiceCollectionExtensions
{
    /// <summary>
    /// Registers routing strategies for role-based navigation.
    /// </summary>
    public static IServiceCollection AddRoutingStrategies(this IServiceCollection services)
    {
        services.AddSingleton<IRoleRouteStrategy, GamerRouteStrategy>();
        services.AddSingleton<IRoleRouteStrategy, AdminRouteStrategy>();
        services.AddSingleton<IRoleRouteStrategy, NoneRouteStrategy>();
        return services;
    }
}
