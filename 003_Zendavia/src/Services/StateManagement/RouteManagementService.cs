using Zendavia.Pages;
using Zendavia.Routing;
using Zendavia.Shared.Enums;
namespace Zendavia.Services.StateManagement;

/// <summary>
/// Tracks what it registered with Shell so a role change can unregister exactly those routes.
/// </summary>
public class RouteManagementService : IRouteManagementService
{
    private readonly IEnumerable<IRoleRouteStrategy> _routeStrategies;

    public IReadOnlyList<string> RegisteredRoutes => _registeredRoutes;

    private readonly List<string> _registeredRoutes = [];

    public RouteManagementService(IEnumerable<IRoleRouteStrategy> routeStrategies)
    {
        _routeStrategies = routeStrategies;
    }

    public void ClearRoutes()
    {
        // Shell routes are global; anything left registered would leak into the next role's
        // navigation.
        foreach (var route in _registeredRoutes)
            Microsoft.Maui.Controls.Routing.UnRegisterRoute(route);

        _registeredRoutes.Clear();
    }

    public void RegisterRoute(string route, Type type)
    {
        // Each page resolves through a scoped factory rather than the bare type.
        Microsoft.Maui.Controls.Routing.RegisterRoute(route, new ScopedPageRouteFactory(type));
        _registeredRoutes.Add(route);
    }

    /// <summary>
    /// Reroutes for the specified role by clearing all current routes and registering new ones.
    /// </summary>
    /// <param name="role">The user role to reroute for.</param>
    public void RerouteForRole(Role role)
    {
        ClearRoutes();

        RegisterRoutesByRole(role);
    }

    /// <summary>
    /// Unregisters a route from Shell navigation.
    /// </summary>
    /// <param name="route">The route to unregister.</param>
    public void UnregisterRoute(string route)
    {
        // This does not remove the route from RegisteredRoutes, so a later ClearRoutes unregisters
        // it again.
        Microsoft.Maui.Controls.Routing.UnRegisterRoute(route);
    }

    /// <summary>
    /// Registers all routes for a specific role.
    /// </summary>
    private void RegisterRoutesByRole(Role role)
    {
        // These routes are registered for every role, including roles without a strategy.
        RegisterRoute("ConstructionPage", typeof(ConstructionPage));

        RegisterRoute("RoleChoicePage", typeof(RoleChoicePage));
        RegisterRoute("BootstrapPage", typeof(BootstrapPage));
        RegisterRoute("AccountTypeSelectionPage", typeof(AccountTypeSelectionPage));

        // Only the first strategy for a role is used; a role with none gets just the shared
        // routes.
        var strategy = _routeStrategies.FirstOrDefault(x => x.Role == role);
        strategy?.RegisterRoutes(RegisterRoute);
    }
}
