/*
 * Extends a MAUI Window on WinUI. Each window registers itself, takes its size limits from
 * WindowConfiguration and, for types that WindowGeometryPolicy marks as persistent, restores and
 * saves its geometry. The constructor calls ApplyConfiguration before any native window exists, so
 * only MAUI Width, Height, X and Y are set at that point. OnCreated later obtains the native
 * AppWindow and places real bounds through WindowGeometryResolver, using a snapshot loaded from
 * WindowPreferenceStore. After placement, AppWindow change events track the last normal bounds and
 * schedule debounced saves; OnStopped and OnDestroying save directly.
 */
using Zendavia.Data.Constants;
using Zendavia.Extensions;
using Zendavia.Focus;
using Zendavia.Services.Audio.Interfaces;
using Zendavia.Shells.Abstractions;
using Zendavia.Utilities;
using Zendavia.Windowing.Overlays;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using System.Runtime.InteropServices;
using Windows.Graphics;
using WinRT.Interop;

namespace Zendavia.Windowing;

public class ZendaviaWindow : Window, IWindowHandle
{
    private readonly IWindowRegistry<ZendaviaWindow> _registry;
    private WindowsStartupSplashOverlay? _startupSplashOverlay;

    ZendaviaWindowType _windowType;
    /// <summary>
    /// False while bounds are being set up and true once they are placed. Saving and change
    /// tracking are skipped while it is false.
    /// </summary>
    bool _geometryReady;
    WindowSnapshot? _startupSnapshot;
    /// <summary>
    /// Last physical bounds seen while the window was neither maximized, fullscreen nor minimized.
    /// A snapshot taken in those states still records the size to restore to.
    /// </summary>
    RectInt32? _normalBounds;
    /// <summary>
    /// Lets OnCreated reuse the configuration chosen before the native window existed.
    /// </summary>
    WindowConfiguration? _appliedConfiguration;
    AppWindow? _appWindow;
    OverlappedPresenter? _presenter;

    /// <summary>
    /// The overlay is created only in OnCreated and only for the main window. Calls made earlier,
    /// or on other windows, do nothing.
    /// </summary>
    public void ShowStartupSplash()
    {
        if (IsMainWindow)
            _startupSplashOverlay?.Show();
    }

    public void HideStartupSplash()
    {
        _startupSplashOverlay?.Hide();
    }

    private readonly DebounceDispatcher _saveDebouncer = new();

    /// <summary>
    /// Registers before applying the configuration. At this point _appWindow is still null, so
    /// ApplyConfiguration sets only MAUI properties and leaves native placement to OnCreated.
    /// </summary>
    public ZendaviaWindow(Page page, long identifier, ZendaviaWindowType windowType, ISoundEffectService soundEffectService, IWindowRegistry<ZendaviaWindow> registry) : base(page)
    {
        Identifier = identifier;
        FocusManager = new FocusManager(this, soundEffectService);
        _registry = registry;
        _registry.Register(this);
        ApplyConfiguration(windowType);
    }

    public bool IsFocused => WindowUtilities.IsWindowFocused(this);
    public ExitStatusType ExitStatus { get; set; }
    public long Identifier { get; private set; }
    public bool ApplyWindowSnapshots => WindowGeometryPolicy.PersistsSnapshot(_windowType);

    public bool IsMainWindow => Identifier is WindowIdentifiers.Main;

    public AppShellBase? Shell => Page as AppShellBase;

    public Zendavia.ShellViewModels.Abstractions.ShellViewModelBase? ShellViewModel => Shell?.ViewModel;

    public FocusManager FocusManager { get; }
    public bool DebugFocusEnabled { get; private set; }

    public void ApplyConfiguration(ZendaviaWindowType windowType)
    {
        ApplyConfiguration(WindowConfiguration.GetForType(windowType));
    }

    /// <summary>
    /// If geometry is already placed and the new configuration has the same type, this returns at
    /// once and the new configuration is ignored. Otherwise state is reset, size limits are copied
    /// and, for persistent types, a saved snapshot is loaded.
    /// </summary>
    public void ApplyConfiguration(WindowConfiguration configuration)
    {
        if (_geometryReady && configuration.WindowType == _windowType)
            return;

        _appliedConfiguration = configuration;
        _windowType = configuration.WindowType;
        if (!ApplyWindowSnapshots)
            _normalBounds = null;
        _geometryReady = false;
        _startupSnapshot = null;

        MaximumHeight = configuration.MaximumHeight;
        MinimumHeight = configuration.MinimumHeight;
        MaximumWidth = configuration.MaximumWidth;
        MinimumWidth = configuration.MinimumWidth;

        if (ApplyWindowSnapshots
            && WindowPreferenceStore.TryLoad(Identifier, _windowType, out var startupSnapshot))
        {
            _startupSnapshot = startupSnapshot;
        }

        // Before the native window exists, persistent types use the snapshot's logical values only
        // when all four are finite and the size is positive. Otherwise they keep the configured
        // initial size and set no position.
        if (_appWindow is null)
        {
            Height = configuration.InitialHeight;
            Width = configuration.InitialWidth;
            if (!ApplyWindowSnapshots)
            {
                X = configuration.X;
                Y = configuration.Y;
            }
            else if (_startupSnapshot is { } snapshot
                && double.IsFinite(snapshot.X)
                && double.IsFinite(snapshot.Y)
                && double.IsFinite(snapshot.Width)
                && double.IsFinite(snapshot.Height)
                && snapshot.Width > 0
                && snapshot.Height > 0)
            {
                X = snapshot.X;
                Y = snapshot.Y;
                Width = snapshot.Width;
                Height = snapshot.Height;
            }
            return;
        }

        if (ApplyWindowSnapshots)
        {
            InitializeNativeGeometry(configuration);
        }
        else
        {
            // Non-persistent types pass no snapshot, so they are placed from the configured size
            // and the monitor list alone; the configured X and Y are not used on this path.
            var geometry = WindowGeometryResolver.Resolve(
                null,
                GetMonitorGeometry(),
                configuration.InitialWidth,
                configuration.InitialHeight);
            _appWindow.MoveAndResize(geometry.Bounds);
            _normalBounds = geometry.Bounds;
            _geometryReady = true;
        }
    }

    /// <summary>
    /// A minimized window is restored before SetForegroundWindow is called with its native handle.
    /// Nothing happens when the platform view is not a MauiWinUIWindow.
    /// </summary>
    public void SetAsForeground()
    {
        if (Handler!.PlatformView is not MauiWinUIWindow window)
            return;

        if (IsMinimized)
            _presenter?.Restore();

        SetForegroundWindow(window.WindowHandle);
    }

    /// <summary>
    /// Activation makes this window the registry's current one.
    /// </summary>
    protected override void OnActivated()
    {
        base.OnActivated();

        _registry.SetCurrent(this);
    }

    /// <summary>
    /// The Changed handler is removed first, so teardown moves queue no further saves. The snapshot
    /// is saved before the window unregisters, and closing the main window closes every other
    /// registered window.
    /// </summary>
    protected override void OnDestroying()
    {
        if (_appWindow is not null)
            _appWindow.Changed -= OnAppWindowChanged;

        _startupSplashOverlay?.Dispose();
        _startupSplashOverlay = null;

        base.OnDestroying();

        if (ApplyWindowSnapshots)
            SaveSnapshot();
        _registry.Unregister(Identifier);

        if (Identifier is WindowIdentifiers.Main)
        {
            WindowRegistryOperations.CloseAllExceptMain(_registry);
        }
    }

    /// <summary>
    /// Returns physical pixel bounds, so callers must ensure _appWindow is set.
    /// </summary>
    private RectInt32 CurrentBounds()
    {
        return new(_appWindow!.Position.X,
                   _appWindow.Position.Y,
                   _appWindow.Size.Width,
                   _appWindow.Size.Height);
    }

    /// <summary>
    /// Clearing _geometryReady keeps the Changed events raised by this move from being recorded or
    /// saved. It is set again only after the final presenter mode is applied.
    /// </summary>
    private void InitializeNativeGeometry(WindowConfiguration configuration)
    {
        if (_appWindow is null)
            return;

        _geometryReady = false;
        var geometry = WindowGeometryResolver.Resolve(
            _startupSnapshot,
            GetMonitorGeometry(),
            configuration.InitialWidth,
            configuration.InitialHeight);

        // Moving can implicitly change WinUI presenter state. Restore the window to a
        // settable state first, move/resize it, then apply the requested final mode.
        if (IsFullScreen)
            ExitFullscreen();

        if (_presenter is { State: not OverlappedPresenterState.Restored })
            _presenter.Restore();

        _appWindow.MoveAndResize(geometry.Bounds);
        // Recorded even if the window is then maximized or made fullscreen, so a later snapshot
        // keeps the resolved normal size.
        _normalBounds = geometry.Bounds;

        if (geometry.IsFullScreen)
            EnterFullscreen();
        else if (geometry.IsMaximized)
            _presenter?.Maximize();

        _geometryReady = true;
    }

    public bool IsFullScreen => _appWindow?.Presenter?.Kind is AppWindowPresenterKind.FullScreen;
    public bool IsMinimized => _presenter?.State is OverlappedPresenterState.Minimized;
    public bool IsMaximized => _presenter?.State is OverlappedPresenterState.Maximized;

    protected override void OnCreated()
    {
        base.OnCreated();

        // Goes from the WinUI window to its HWND, then to a WindowId and its AppWindow. If no
        // AppWindow is found, no placement, event subscription or splash overlay is set up.
        var nativeWindow = (Handler!.PlatformView as MauiWinUIWindow)!;
        var windowId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(WindowNative.GetWindowHandle(nativeWindow));
        _appWindow = AppWindow.GetFromWindowId(windowId);
        _presenter = _appWindow?.Presenter as OverlappedPresenter;
        if (_appWindow is null)
            return;

        if (ApplyWindowSnapshots)
        {
            // Prefers the configuration applied in the constructor. The non-persistent branch
            // calls GetForType again, which for bootstrap and registration recomputes the
            // position.
            InitializeNativeGeometry(_appliedConfiguration ?? WindowConfiguration.GetForType(_windowType));
        }
        else
        {
            var configuration = WindowConfiguration.GetForType(_windowType);
            var geometry = WindowGeometryResolver.Resolve(
                null,
                GetMonitorGeometry(),
                configuration.InitialWidth,
                configuration.InitialHeight);
            _appWindow.MoveAndResize(geometry.Bounds);
            _normalBounds = geometry.Bounds;
            _geometryReady = true;
        }

        // Subscribed only after initial placement, so layout moves never reach the handler.
        _appWindow.Changed += OnAppWindowChanged;

        if (IsMainWindow)
        {
            _startupSplashOverlay = new WindowsStartupSplashOverlay(nativeWindow);
        }

    }

    /// <summary>
    /// Only normal-state changes with a non-zero size update _normalBounds. A save is still
    /// scheduled in other states, so the maximized or fullscreen flag gets stored.
    /// </summary>
    private void OnAppWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
    {
        if (!_geometryReady || !ApplyWindowSnapshots)
            return;
        if (args.DidPositionChange || args.DidSizeChange)
        {
            if (!IsMaximized && !IsFullScreen && !IsMinimized && sender.Size.Width > 0 && sender.Size.Height > 0)
                _normalBounds = new RectInt32(sender.Position.X, sender.Position.Y, sender.Size.Width, sender.Size.Height);

            SaveSoon();
        }
    }

    /// <summary>
    /// Uses the monitor nearest the centre of the work area and its DPI for type 0, returned as a
    /// scale over 96: 144 DPI gives 1.5. Returns 1 when no monitor is found or the call fails.
    /// </summary>
    private static double GetMonitorDensity(RectInt32 workArea)
    {
        var monitor = MonitorFromPoint(
            new POINT
            {
                X = workArea.X + workArea.Width / 2,
                Y = workArea.Y + workArea.Height / 2
            },
            MONITOR_DEFAULTTONEAREST);

        if (monitor == IntPtr.Zero || GetDpiForMonitor(monitor, 0, out uint dpiX, out _) != 0)
            return 1;

        return dpiX / 96.0;
    }

    /// <summary>
    /// Falls back to a single entry for the display area nearest this window when the provider
    /// returns no monitors. Before the native window exists, it returns an empty list.
    /// </summary>
    private IReadOnlyList<WindowMonitorGeometry> GetMonitorGeometry()
    {
        var native = WindowsMonitorGeometryProvider.GetMonitors();
        if (native.Count > 0)
            return native;

        if (_appWindow is null)
            return Array.Empty<WindowMonitorGeometry>();

        var display = DisplayArea.GetFromWindowId(_appWindow.Id, DisplayAreaFallback.Nearest);
        return [new WindowMonitorGeometry(
            display.WorkArea,
            WindowsMonitorGeometryProvider.GetDensityForBounds(display.WorkArea),
            display.IsPrimary)];
    }

    protected override void OnStopped()
    {
        base.OnStopped();

        if (ApplyWindowSnapshots)
            SaveSnapshot();
    }

    /// <summary>
    /// Stores the current type so the delayed save is dropped if ApplyConfiguration switches type
    /// first. The action waits a further 350 ms, then saves on the main thread, where readiness is
    /// checked again. A cancelled delay is ignored.
    /// </summary>
    public void SaveSoon()
    {
        if (!ApplyWindowSnapshots || !_geometryReady)
            return;

        var scheduledWindowType = _windowType;
        _saveDebouncer.Debounce(350, async () =>
        {
            try
            {
                await Task.Delay(350);
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    if (_geometryReady && _windowType == scheduledWindowType)
                        SaveSnapshot();
                });
            }
            catch (TaskCanceledException)
            {
            }
        }, false);
    }

    /// <summary>
    /// When maximized, fullscreen or minimized, the bounds saved are the last normal ones, or the
    /// current ones if none were recorded. Physical values are stored beside logical ones: at
    /// density 1.5, a window 1920 pixels wide is saved as 1280 wide.
    /// </summary>
    private WindowSnapshot CaptureSnapshot()
    {
        var bounds = (IsMaximized || IsFullScreen || IsMinimized)
            ? _normalBounds ?? CurrentBounds()
            : CurrentBounds();

        if (!IsMaximized && !IsFullScreen && !IsMinimized)
            _normalBounds = bounds;

        // Density is taken from the display area nearest the saved bounds rather than from the
        // window handle.
        var density = GetMonitorDensity(DisplayArea.GetFromRect(bounds, DisplayAreaFallback.Nearest).WorkArea);

        return new WindowSnapshot
        {
            Identifier = Identifier,
            WindowType = _windowType.ToString(),
            X = bounds.X / density,
            Y = bounds.Y / density,
            Width = bounds.Width / density,
            Height = bounds.Height / density,
            PhysicalX = bounds.X,
            PhysicalY = bounds.Y,
            PhysicalWidth = bounds.Width,
            PhysicalHeight = bounds.Height,
            SourceDensity = density,
            IsFullScreen = IsFullScreen,
            IsMaximized = IsMaximized,
            SavedAtUtc = DateTime.UtcNow
        };
    }

    /// <summary>
    /// Moves the window when a coordinate is at or below -10000, the size is not positive, or the
    /// rectangle touches no monitor. It is centred in the nearest work area and shrunk to fit: a
    /// 3000-wide window on a 1920-wide work area becomes 1920 wide at the work area's left edge.
    /// </summary>
    private void EnsureOnScreen()
    {
        if (_appWindow is null)
            return;

        var bounds = new RectInt32(_appWindow.Position.X, _appWindow.Position.Y, _appWindow.Size.Width, _appWindow.Size.Height);
        bool invalidPosition = bounds.X <= -10000 || bounds.Y <= -10000 || bounds.Width <= 0 || bounds.Height <= 0;
        bool offMonitor = !IsRectOnAnyMonitor(bounds);

        if (invalidPosition || offMonitor)
        {
            var display = DisplayArea.GetFromWindowId(_appWindow.Id, DisplayAreaFallback.Nearest);
            var work = display.WorkArea;
            var width = Math.Min(bounds.Width, work.Width);
            var height = Math.Min(bounds.Height, work.Height);
            var fallback = new RectInt32(
                work.X + (work.Width - width) / 2,
                work.Y + (work.Height - height) / 2,
                width,
                height);
            _appWindow.MoveAndResize(fallback);
        }
    }

    private bool IsRectOnAnyMonitor(RectInt32 r)
    {
        var rect = new RECT
        {
            Left = r.X,
            Top = r.Y,
            Right = r.X + r.Width,
            Bottom = r.Y + r.Height
        };

        // With MONITOR_DEFAULTTONULL, MonitorFromRect returns null when the rectangle meets no
        // monitor.
        var monitor = MonitorFromRect(ref rect, MONITOR_DEFAULTTONULL);
        return monitor != IntPtr.Zero;
    }

    /// <summary>
    /// Nothing is saved while minimized, before placement finishes, or for non-persistent types.
    /// </summary>
    public void SaveSnapshot()
    {
        if (!ApplyWindowSnapshots || !_geometryReady || _appWindow is null || IsMinimized)
            return;

        WindowPreferenceStore.Save(CaptureSnapshot());
    }
    public void EnterFullscreen() => ToggleFullscreen(true);
    public void ExitFullscreen()  => ToggleFullscreen(false);

    /// <summary>
    /// After fullscreen ends, the overlapped presenter is read back and stored in _presenter, which
    /// IsMinimized and IsMaximized depend on.
    /// </summary>
    void ToggleFullscreen(bool toggle)
    {
        if (_appWindow is null)
            return;

        if (toggle && !IsFullScreen)
        {
            _appWindow.SetPresenter(AppWindowPresenterKind.FullScreen);
        }
        else if (!toggle && IsFullScreen)
        {

            // return to overlapped (normal)
            _appWindow.SetPresenter(AppWindowPresenterKind.Overlapped);

            if (_appWindow.Presenter is OverlappedPresenter op)
                _presenter = op;

        }
    }

    #region Monitor Stuff
    [DllImport("user32.dll")]
    static extern nint MonitorFromPoint(POINT pt, uint dwFlags);

    private struct POINT
    {
        public int X;
        public int Y;
    }

    [DllImport("shcore.dll")]
    static extern int GetDpiForMonitor(
                    nint monitor,
                    int dpiType,
                    out uint dpiX,
                    out uint dpiY);

    /// <summary>
    /// These are Win32 flags for the MonitorFrom calls: 0 returns null when no monitor matches, and
    /// 2 returns the nearest monitor.
    /// </summary>
    private const uint MONITOR_DEFAULTTONULL = 0;
    private const uint MONITOR_DEFAULTTONEAREST = 2;

    [DllImport("user32.dll")]
    private static extern nint MonitorFromRect(ref RECT lprc, uint dwFlags);

    [DllImport("user32.dll")]
    private static extern nint MonitorFromWindow(nint hwnd, uint dwFlags);

    /// <summary>
    /// Sequential layout makes the fields match the Win32 RECT passed by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
        public int Left, Top, Right, Bottom;
    }

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(nint hWnd);

    #endregion

}
