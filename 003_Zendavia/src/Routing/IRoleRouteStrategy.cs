/*
 * Registers routes for one role by handing string and Type pairs to the supplied callback.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Routing;

public interface IRoleRouteStrategy
{
    Role Role { get; }
    void RegisterRoutes(Action<string, Type> registerAction);
}
