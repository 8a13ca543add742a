/*
 * Extends navigation with role-based shells and windows. Each Role is mapped to an AppShellBase
 * subtype, and login, logout and a return to profile selection are driven by role. Shells are
 * opened or built for a window identity and window type. Callers can also close every window but
 * the main one, cycle windows forward or back, save window snapshots, and show or hide the startup
 * splash.
 */
using Zendavia.Models;
using Zendavia.Shared.Enums;
using Zendavia.Shells.Abstractions;
using Zendavia.Windowing;
using System;
using System.Threading.Tasks;

namespace Zendavia.Services.StateManagement;

public interface IShellManagementService : INavigationService
{
    void RegisterRoleShell<TShell>(Role role) where TShell : AppShellBase;
    Task LoginAsync(Role role);
    Task LogoutAsync();
    Task ReturnToProfileSelectionAsync();
    void OpenShell<T>(long identity, ZendaviaWindowType windowType, long? secondaryIdentity = default, string launchUrl = default, bool forceReload = false) where T : AppShellBase;
    AppShellBase CreateShellInstance(Type shellType, ShellIdentity identity);
    void CloseAllExceptMain();
    bool Rotate(bool forward = true);
    void SaveWindowSnapshots();
    Task ShowStartupSplashAsync();
    void HideStartupSplash();
    void HideStartupSplashWhenReady();
}
