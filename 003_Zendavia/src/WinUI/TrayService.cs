/*
 * Owns a tray icon. A left click brings the window forward and then runs the optional
 * ClickHandler. The exit item marks the main window as MustExit, disposes the icon and exits the
 * app. Initialize creates the icon once while IsRunning is false. Dispose removes the icon and
 * clears IsRunning, so Initialize can run again.
 */
using Hardcodet.Wpf.TaskbarNotification.Interop;
using Zendavia.Services;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Application = Microsoft.UI.Xaml.Application;

namespace Zendavia.WinUI;

public class TrayService(IWindowRegistry<ZendaviaWindow> windowRegistry) : ITrayService, IDisposable
{
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry = windowRegistry;
    public bool IsRunning { get; private set; }

    private WindowsTrayIcon? tray;
    public Action? ClickHandler { get; set; }
    private int _exitStarted; // 0 = not exiting; interlocked against re-entrant Quit clicks
    
    public void Initialize()
    {
        if(IsRunning) 
            return;
        IsRunning = true;
        tray = new WindowsTrayIcon("Platforms/Windows/trayicon.ico");
        tray.LeftClick = () =>
        {
            WindowExtensions.BringToFront();
            ClickHandler?.Invoke();
        };
        tray.ExitClick = () =>
        {
            // Guard against re-entrant Quit clicks.
            if (Interlocked.Exchange(ref _exitStarted, 1) == 1)
                return;

            var main = _windowRegistry.Main;
            if (main is not null)
                main.ExitStatus = ExitStatusType.MustExit;

            // The null check covers Dispose having already cleared the field.
            tray?.Dispose();
            tray = null;
            ((App)Application.Current).Exit();
        };
    }

    public void Dispose()
    {
        tray?.Dispose();
        tray = null;
        IsRunning = false;
    }
}
