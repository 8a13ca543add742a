/*
 * Builds the application's main window. It creates an AppShell instance tagged with the main
 * window identifier, styles it through the appearance service and wraps it in a ZendaviaWindow of
 * type MainApp. That window shares this creator's sound effect service and window registry.
 */
using Zendavia.Data.Constants;
using Zendavia.Models;
using Zendavia.Services.Appearance;
using Zendavia.Services.Audio.Interfaces;
using Zendavia.Services.StateManagement;
using Zendavia.Shells;
using Zendavia.StateManagement;
using Microsoft.Maui.Controls;

namespace Zendavia.Windowing;

public class WindowCreator : IWindowCreator
{
    private readonly IShellManagementService _shellManagementService;
    private readonly ISoundEffectService _soundEffectService;
    private readonly IAppearanceService _appearanceService;
    private readonly IUserSession _userSession;
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;

    public WindowCreator(
        IShellManagementService shellManagementService,
        ISoundEffectService soundEffectService,
        IAppearanceService appearanceService,
        IUserSession userSession,
        IWindowRegistry<ZendaviaWindow> windowRegistry
        )
    {
        _shellManagementService = shellManagementService;
        _soundEffectService = soundEffectService;
        _appearanceService = appearanceService;
        _userSession = userSession;
        _windowRegistry = windowRegistry;
    }

    /// <summary>
    /// Every call uses WindowIdentifiers.Main, so each window made here counts as the main window
    /// and closes all other registered windows when it is destroyed. The shell appearance is
    /// applied before the window is constructed.
    /// </summary>
    public Window CreateWindow(Application app, IActivationState? activationState)
    {
        var shell = _shellManagementService.CreateShellInstance(typeof(AppShell), new ShellIdentity() { Identifier = WindowIdentifiers.Main });

        _appearanceService.SetShellAppearance(shell);

        return new ZendaviaWindow(shell, WindowIdentifiers.Main, ZendaviaWindowType.MainApp, _soundEffectService, _windowRegistry);
    }
}
