/*
 * Owns the app's windows and shells. It maps roles to shell types, swaps the main window's shell
 * on login, logout and return to profile selection, opens further windows with their own shells,
 * and forwards navigation calls to the shell view model of the window found by identifier. Each
 * shell is resolved from its own DI scope, which _scopes stores by window identifier, so creating
 * a shell for an identifier disposes that identifier's earlier scope. Replaced shells go to
 * ShellReclaimer for bounded collection, and connectivity changes are pushed to every registered
 * window's shell view model.
 */
using System;
using LormeDor.Core.Services;
using Zendavia.Analytics;
using Zendavia.Data.Constants;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Services.Appearance;
using Zendavia.Services.Audio.Interfaces;
using Zendavia.Shared.Enums;
using Zendavia.Shells;
using Zendavia.Shells.Abstractions;
using Zendavia.Shells.ZendaviaWebView;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Services.StateManagement;

/// <summary>
/// Manages shell lifecycle and navigation.
/// Handles shell switching, window creation, and page navigation.
/// </summary>
public class ShellManagementService : IShellManagementService, INavigationService
{
    /// <summary>
    /// Together with _reclaimRounds this gives the reclaimer at most 10 rounds, 500 ms apart, which
    /// is about five seconds before it stops watching an old shell.
    /// </summary>
    private static readonly TimeSpan _reclaimInterval = TimeSpan.FromMilliseconds(500);
    private const int _reclaimRounds = 10;

    private readonly IHoverEffectManagementService _hoverManager;
    private readonly IConnectivityService _connectivityService;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IZendaviaPreferences _preferences;
    private readonly IServiceProvider _serviceProvider;
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;
    /// <summary>
    /// The last registration for a role wins; a role with no entry makes LoginAsync do nothing.
    /// </summary>
    private readonly Dictionary<Role, Type> _roleShells = new();
    /// <summary>
    /// Holds one live scope per window identifier; CreateShellInstance replaces entries, and
    /// OpenShell's Destroying handler removes them.
    /// </summary>
    private readonly Dictionary<long, IServiceScope> _scopes = new();

    public ShellManagementService(
        IHoverEffectManagementService hoverManager,
        IConnectivityService connectivityService,
        IMainThreadDispatcher mainThreadDispatcher,
        IZendaviaPreferences preferences,
        IServiceProvider serviceProvider,
        IWindowRegistry<ZendaviaWindow> windowRegistry)
    {
        _hoverManager = hoverManager;
        _connectivityService = connectivityService;
        _mainThreadDispatcher = mainThreadDispatcher;
        _preferences = preferences;
        _serviceProvider = serviceProvider;
        _windowRegistry = windowRegistry;
        _connectivityService.ConnectivityChanged += OnConnectivityChanged;
    }

    public void CloseAllExceptMain()
        => WindowRegistryOperations.CloseAllExceptMain(_windowRegistry);

    public bool Rotate(bool forward = true)
        => WindowRegistryOperations.Rotate(_windowRegistry, forward);

    public void SaveWindowSnapshots()
        => WindowRegistryOperations.SaveSnapshots(_windowRegistry);

    public void RegisterRoleShell<TShell>(Role role) where TShell : AppShellBase
    {
        _roleShells[role] = typeof(TShell);
    }

    public async Task LoginAsync(Role role)
    {
        // An unregistered role leaves the current shell and windows untouched.
        if (_roleShells.TryGetValue(role, out var shellType))
        {
            await TransferShellsAsync(shellType);
        }
    }

    public Task LogoutAsync()
        => TransferToBootstrapShellAsync();

    public Task ReturnToProfileSelectionAsync()
        => TransferToBootstrapShellAsync();

    /// <summary>Closes every non-main window and transfers the main window to the bootstrap shell.</summary>
    private async Task TransferToBootstrapShellAsync()
    {
        await _mainThreadDispatcher.InvokeOnMainThreadAsync(() =>
        {
            WindowRegistryOperations.CloseAllExceptMain(_windowRegistry);

            var mainWindow = _windowRegistry.Main;
            if (mainWindow is null)
                return;

            // Unlike the login path, this hides the splash rather than showing it, and it applies
            // no shell appearance afterwards.
            mainWindow.HideStartupSplash();

            // Because the bootstrap shell uses the main identifier, CreateShellInstance disposes
            // the scope of the shell being replaced before ReplaceShell runs.
            var bootstrapShell = CreateShellInstance(typeof(Shells.AppShell), new ShellIdentity { Identifier = WindowIdentifiers.Main });
            ReplaceShell(mainWindow, bootstrapShell);

            mainWindow.FocusManager.ForceResetToWindowRoot();
            mainWindow.SetAsForeground();
        });
    }

    public void OpenShell<T>(
        long identity,
        ZendaviaWindowType windowType,
        long? secondaryIdentity = null,
        string? launchUrl = null,
        bool forceReload = false) where T : AppShellBase
    {
        // An open window with this identity is reused and brought forward; only forceReload closes
        // it and builds a new one.
        if (_windowRegistry.TryGet(identity, out var existingWindow) && existingWindow is not null)
        {
            if (!forceReload)
            {
                existingWindow.SetAsForeground();
                return;
            }

            App.CurrentOrThrow.CloseWindow(existingWindow);
        }

        // Creating the shell also stores a new scope under this identity, and the _scopes lookup
        // below relies on that entry.
        var shell = CreateShellInstance(typeof(T), new ShellIdentity
        {
            Identifier = identity,
            InitializationIdentifier = secondaryIdentity
        });

        // Only these two shell types take a launch URL; for any other type, launchUrl is ignored.
        if (!string.IsNullOrEmpty(launchUrl) && shell is Shells.ZendaviaWebView.AppShell webViewShell)
            webViewShell.TargetUrl = launchUrl;

        if (!string.IsNullOrEmpty(launchUrl) && shell is Shells.QUARORIO.AppShell quarorioShell)
            quarorioShell.TargetUrl = launchUrl;

        var soundEffectService = _serviceProvider.GetRequiredService<ISoundEffectService>();
        var window = new ZendaviaWindow(shell, identity, windowType, soundEffectService, _windowRegistry);
        window.Destroying += (_, _) => shell.PageScopes.Dispose();

        // The scope is captured now, so the handler below disposes it only while it is still the
        // one registered. A newer scope stored under the same identity is left alone.
        var shellScope = _scopes[identity];
        window.Destroying += (_, _) =>
        {
            if (_scopes.TryGetValue(identity, out var registered) && registered == shellScope)
            {
                _scopes.Remove(identity);
                shellScope.Dispose();
            }
        };

        // Persist Kollection window bounds when the window closes.
        if (windowType == ZendaviaWindowType.Kollection)
        {
            // Bounds are read from the closing window itself, so the stored values are its last
            // position and size before it is destroyed.
            window.Destroying += (sender, _) =>
            {
                if (sender is not Microsoft.Maui.Controls.Window w) return;
                _preferences.KollectionX = w.X;
                _preferences.KollectionY = w.Y;
                _preferences.KollectionHeight = w.Height;
                _preferences.KollectionWidth = w.Width;
            };
        }

        App.CurrentOrThrow.OpenWindow(window);

        _serviceProvider.GetRequiredService<IAppearanceService>().SetShellAppearance(shell);
    }

    /// <summary>
    /// The pages string is passed straight to the view model's Back; an identifier with no shell
    /// view model makes this call do nothing.
    /// </summary>
    public async Task GoBackAsync(long identifier, string pages = "..")
    {
        if (TryGetViewModel(identifier, out var viewModel))
        {
            await viewModel.Back(pages);
        }
    }

    public async Task GoToPageAsync(
        long identifier,
        string path,
        NavigationPageName pageName,
        bool animate,
        Dictionary<string, object> args,
        bool allowDuplicates = false,
        bool forceNew = false,
        bool popPage = false)
    {
        if (TryGetViewModel(identifier, out var viewModel))
        {
            // Hover state is reset on every registered behavior, not only on this window's
            // behaviors, before navigating.
            _hoverManager.ClearHoverBehaviors();
            await viewModel.GoToPageAsync(path, pageName, animate, args, allowDuplicates, forceNew, popPage);
        }
    }

    public async Task PopToRootAsync(long identifier)
    {
        if (TryGetViewModel(identifier, out var viewModel))
        {
            await viewModel.PopToRootAsync();
        }
    }

    public async Task GoToTransferPageAsync(long identifier)
    {
        if (TryGetViewModel(identifier, out var viewModel))
        {
            await viewModel.GoToTransferPageAsync();
        }
    }

    /// <summary>
    /// Succeeds only when the window exists and its page is an AppShellBase with a non-null
    /// ViewModel; otherwise viewModel stays null.
    /// </summary>
    private bool TryGetViewModel(long identifier, out ShellViewModelBase? viewModel)
    {
        viewModel = null;
        var window = _windowRegistry.TryGet(identifier, out var found) ? found : null;
        if (window?.Page is AppShellBase { ViewModel: { } vm })
        {
            viewModel = vm;
            return true;
        }

        return false;
    }

    public AppShellBase CreateShellInstance(Type shellType, ShellIdentity identity)
    {
        // Dispose any previous scope for this identity to prevent cross-scope bleed
        if (_scopes.TryGetValue(identity.Identifier, out var previousScope))
        {
            previousScope.Dispose();
            _scopes.Remove(identity.Identifier);
        }

        // Scoped services resolved with the shell share this scope until a later call for the same
        // identifier disposes it, or until OpenShell's Destroying handler does.
        var scope = _serviceProvider.CreateScope();
        _scopes[identity.Identifier] = scope;
        var scopedProvider = scope.ServiceProvider;
        // The identity is set on the scope's initialization context before the shell is resolved,
        // so services created along with the shell can read it.
        scopedProvider.GetRequiredService<ShellInitializationContext>().SetIdentity(identity);
        // The shell type is resolved from the scoped provider, so it must be registered there as a
        // service.
        return (AppShellBase)scopedProvider.GetService(shellType)!;
    }

    /// <summary>
    /// Shows the startup splash overlay on the main window.
    /// </summary>
    public Task ShowStartupSplashAsync()
    {
        return _mainThreadDispatcher.InvokeOnMainThreadAsync(() =>
        {
            _windowRegistry.Main?.ShowStartupSplash();
        });
    }

    /// <summary>
    /// Hides the startup splash overlay on the main window.
    /// </summary>
    public void HideStartupSplash()
    {
        // The work is posted without waiting, unlike ShowStartupSplashAsync, so callers return
        // before the splash is hidden.
        _mainThreadDispatcher.BeginInvokeOnMainThread(() =>
        {
            _windowRegistry.Main?.HideStartupSplash();
        });
    }

    /// <summary>
    /// Watches the active GamerAppShell and hides the startup splash once its
    /// ViewModel reports idle.
    /// </summary>
    public void HideStartupSplashWhenReady()
    {
        _mainThreadDispatcher.BeginInvokeOnMainThread(() =>
        {
            var window = _windowRegistry.Main;
            // Only a GamerAppShell on the main window is watched; any other page leaves the splash
            // as it is.
            if (window?.Page is not GamerAppShell shell)
                return;

            var viewModel = shell.ViewModel;

            // If the view model is already idle, the splash is hidden at once instead of waiting
            // for a property change.
            if (!viewModel.IsBusy)
            {
                window.HideStartupSplash();
                return;
            }

            // The handler is declared before it is assigned, so the lambda can unsubscribe itself
            // on the first change to idle.
            System.ComponentModel.PropertyChangedEventHandler? handler = null;
            handler = (_, args) =>
            {
                if (args.PropertyName != nameof(Zendavia.ShellViewModels.Abstractions.ShellViewModelBase.IsBusy))
                    return;
                if (viewModel.IsBusy)
                    return;
                viewModel.PropertyChanged -= handler;
                // The main window's page may have been replaced while the view model was busy, so
                // the splash is hidden only if the same shell is still shown.
                if (window.Page == shell)
                    window.HideStartupSplash();
            };
            viewModel.PropertyChanged += handler;
        });
    }

    /// <summary>
    /// Replaces the active shell on this window and starts bounded garbage
    /// collection rounds until the previous shell has been reclaimed.
    /// </summary>
    private static void ReplaceShell(ZendaviaWindow window, Zendavia.Shells.Abstractions.AppShellBase newShell)
    {
        // The old page is read before the assignment, so the reclaimer can watch the shell that
        // was just removed.
        var oldShell = window.Page;
        window.Page = newShell;

        // The reclaimer holds the old shell only through a weak reference, and its task is not
        // awaited, so the swap returns at once.
        if (oldShell is not null)
            _ = ShellReclaimer.CollectUntilGoneAsync(oldShell, _reclaimRounds, _reclaimInterval);
    }

    /// <summary>
    /// Transfers the main window to a new shell by closing all secondary windows,
    /// showing the startup splash, replacing the shell, and restoring the main window.
    /// This ensures that secondary windows with live ShellViewModels do not continue
    /// running after a login or logout transition.
    /// </summary>
    private async Task TransferShellsAsync(Type shellType)
    {
        await _mainThreadDispatcher.InvokeOnMainThreadAsync(() =>
        {
            WindowRegistryOperations.CloseAllExceptMain(_windowRegistry);

            var mainWindow = _windowRegistry.Main;
            if (mainWindow is null)
                return;

            // The splash goes up before the new shell is built, and nothing in this method hides
            // it again; HideStartupSplashWhenReady can do that later.
            mainWindow.ShowStartupSplash();

            var newShell = CreateShellInstance(shellType, new ShellIdentity { Identifier = WindowIdentifiers.Main });
            ReplaceShell(mainWindow, newShell);

            mainWindow.FocusManager.ForceResetToWindowRoot();
            // Appearance is applied to the new shell here and then the window is raised; the
            // bootstrap transfer skips the appearance step.
            _serviceProvider.GetRequiredService<IAppearanceService>().SetShellAppearance(newShell);
            mainWindow.SetAsForeground();
        });
    }

    /// <summary>
    /// Handles connectivity state changes by forwarding to the active shell's ViewModel.
    /// </summary>
    private void OnConnectivityChanged(object? sender, ZendaviaConnectivityChangedEventArgs e)
    {
        // Each window in the registry's snapshot is checked, so secondary windows receive the
        // change as well as the main one.
        foreach (var window in _windowRegistry.Snapshot())
        {
            // The returned task is not awaited, so windows are notified one after another without
            // waiting for each handler to finish.
            if (window.Page is AppShellBase { ViewModel: var vm })
                vm.HandleConnectivityChangedAsync(e.IsOnline);
        }
    }
}
