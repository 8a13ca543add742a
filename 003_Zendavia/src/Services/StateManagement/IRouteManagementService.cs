/*
 * Contract for a registry that maps route strings to page types, exposes them as a read-only list,
 * and can rebuild the routes for a given role.
 */
using Zendavia.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Zendavia.Services.StateManagement;

public interface IRouteManagementService
{
	IReadOnlyList<string> RegisteredRoutes { get; }

	void RegisterRoute(string route, Type type);
	void UnregisterRoute(string route);
	void ClearRoutes();
	void RerouteForRole(Role role);
}
