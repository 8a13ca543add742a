/*
 * Keeps a single running instance by registering with AppInstance under MutexName. A second launch
 * forwards its activation to the registered instance and kills its own process, and the registered
 * instance brings its window to front on each forwarded activation. The constructor also adds
 * Windows-only mappings to the Picker and Entry handlers and hooks unhandled UI exceptions. Those
 * exceptions are marked handled and logged, and unless they are cancellation or disposal
 * exceptions, an error box is shown once. CreateMauiApp hands startup to MauiProgram.
 */
using Zendavia.Platforms.Windows.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Handlers;
using Microsoft.Windows.AppLifecycle;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml.Media;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zendavia.WinUI;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : MauiWinUIApplication
{
    private const string MutexName = "WelsaRio.LormeDor";
    private bool _crashDialogShown;
    
    public App()
    {
        // FindOrRegisterForKey returns the instance that already holds the key, or registers the
        // current instance if none does, so IsCurrent is false only for a later launch.
        var mainInstance = AppInstance.FindOrRegisterForKey(MutexName);

        if (!mainInstance.IsCurrent)
        {
            var activationArgs = AppInstance.GetCurrent().GetActivatedEventArgs();
            // Blocks synchronously so the activation reaches the main instance before this process
            // is killed.
            mainInstance.RedirectActivationToAsync(activationArgs).AsTask().GetAwaiter().GetResult();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            return;
        }

        mainInstance.Activated += OnAppInstanceActivated;

        this.InitializeComponent();
        PickerHandler.Mapper.AppendToMapping("Title", (handler, view) =>
        {
            if (handler.PlatformView is not null)
            {
                if (view is Picker picker && !string.IsNullOrWhiteSpace(picker.Title))
                {
                    // An empty header template hides the header, and the title becomes placeholder
                    // text inside the box. Clearing Title re-runs this mapping, but the blank
                    // check then skips it.
                    handler.PlatformView.HeaderTemplate = new Microsoft.UI.Xaml.DataTemplate();
                    handler.PlatformView.PlaceholderText = picker.Title;
                    picker.Title = null;
                }
            }
        });
        EntryHandler.Mapper.AppendToMapping("NoUnderlineWindows", (h, v) =>
        {
            // Zero thickness on every side removes the text box border, including its bottom
            // underline.
            h.PlatformView.BorderThickness = new Microsoft.UI.Xaml.Thickness { Bottom = 0, Top = 0, Left = 0, Right = 0 };
        });
        this.UnhandledException += OnAppUnhandledException;
    }
    
    private void OnAppInstanceActivated(object sender, AppActivationArguments e)
    {
        Zendavia.WindowExtensions.BringToFront();
    }

    protected override MauiApp CreateMauiApp()
    {
        return MauiProgram.CreateMauiApp();
    }

    private void ShowCrashDialog()
    {
        // The flag is never reset, so a burst of exceptions produces at most one dialog per
        // process.
        if (_crashDialogShown) return;
        _crashDialogShown = true;
        try
        {
            // With no owner window (IntPtr.Zero), the box blocks this thread until the user
            // dismisses it.
            MessageBox(IntPtr.Zero,
                Zendavia.Resources.Strings.Strings.Common_Errors_UHOHZendaviaProblem,
                Zendavia.Resources.Strings.Strings.Common_Errors_ZendaviaCrashReport,
                0x00000010); // MB_ICONERROR
        }
        catch { /* best-effort; don't let a UI op recurse */ }
    }

    private void OnAppUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
        // Marking the exception handled keeps the app running instead of letting WinUI end it.
        e.Handled = true;

        // If services are not built yet, logger is null and logging is skipped, though the dialog
        // below still appears.
        var logger = IPlatformApplication.Current?.Services?.GetService<ILogger<App>>();
        if (e.Exception is OperationCanceledException or ObjectDisposedException)
        {
            // Benign teardown races: logged, but never shown to the user.
            logger?.LogWarning(
                "Suppressed benign UI exception {ExceptionType}: {ExceptionMessage}",
                e.Exception.GetType().FullName, e.Exception.Message);
        }
        else
        {
            logger?.LogCritical(e.Exception, "UNHANDLED UI EXCEPTION: {WinUIMessage}", e.Message);
            ShowCrashDialog();
        }
    }

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int MessageBox(IntPtr hWnd, string text, string caption, uint type);
}
