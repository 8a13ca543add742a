/*
 * Sets up the MAUI application by wiring crash reporting, starting background services and routing
 * input and session events. Each crash report is tagged with the current user id, device details
 * and, when an ambient activity exists, its trace id. Process-wide handlers log unhandled and
 * unobserved exceptions and report them. Registered hosted services start without being awaited,
 * and the tick scheduler and two orchestration services are resolved from the container.
 * Navigation input goes to the focus manager of the current registered window, and role changes on
 * the user session trigger rerouting.
 */
using System;
using Bugsnag;
using LormeDor.Input.Events;
using LormeDor.Input.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Velopack;
using Application = Microsoft.Maui.Controls.Application;
using LormeDor.Input.Interfaces;
using Zendavia.Services;
using Zendavia.Focus;
using Zendavia.Events;
using Zendavia;
using Zendavia.Scheduling;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;
using Zendavia.Windowing;
using Microsoft.Extensions.Hosting;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;

namespace Zendavia;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : Application
{
    private readonly IClient _bugsnag;
    private readonly TickScheduler _tickScheduler;
    private readonly IInputManager _inputManager;
    private readonly IUserSession _userSession;
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;
    private readonly IRouteManagementService _routeManagementService;
    private readonly ILogger _logger;

    public static bool IsOnDesktop { get; } =
        Microsoft.Maui.Devices.DeviceInfo.Current.Platform == Microsoft.Maui.Devices.DevicePlatform.WinUI;
    
    public App(IServiceProvider provider,
        IAlertService alertService,
        IClient bugsnag,
        ILogger<App> logger,
        IInputManager inputManager,
        IRouteManagementService routeManagementService,
        IUserSession userSession,
        IWindowRegistry<ZendaviaWindow> windowRegistry)
    {
        InitializeComponent();
        _userSession = userSession;
        _windowRegistry = windowRegistry;
        _bugsnag = bugsnag;
        _logger = logger;
        _inputManager = inputManager;
        _routeManagementService = routeManagementService;

        // The callback runs for every report, so the session and device are read at report time
        // rather than at startup.
        _bugsnag.BeforeNotify(report =>
        {
            // The id is null when no user is signed in.
            report.Event.User = new Bugsnag.Payload.User
            {
                Id = _userSession.CurrentUser?.Id
            };

            // TryAdd leaves any existing "device" section untouched.
            report.Event.Metadata.TryAdd("device", new Dictionary<string, object?>
            {
                ["osVersion"] = DeviceInfo.Current.VersionString,
                ["platform"] = DeviceInfo.Current.Platform.ToString(),
                ["model"] = DeviceInfo.Current.Model,
                ["manufacturer"] = DeviceInfo.Current.Manufacturer
            });

            var correlation = new Dictionary<string, object?>();

            // Activity.Current follows the async flow and is null when no trace is active.
            var activity = System.Diagnostics.Activity.Current;
            if (activity is not null)
            {
                var traceId = activity.TraceId.ToHexString();
                if (traceId is not null)
                {
                    correlation["traceId"] = traceId;
                }
            }
            // The section is added only when it has entries, so reports made outside an activity
            // get no empty correlation block.
            if (correlation.Count > 0)
            {
                report.Event.Metadata.TryAdd("correlation", correlation);
            }
        });
        ConfigureExceptionReporting();
        // The task is discarded, so the constructor continues while services start; start failures
        // are logged inside the method rather than surfaced here.
        _ = StartHostedServicesAsync(provider);
        
        _tickScheduler = provider.GetRequiredService<TickScheduler>();
        // The returned instances are discarded, so these calls matter only for the instances the
        // container creates.
        provider.GetRequiredService<Zendavia.Services.Orchestrations.ILogoutOrchestration>();
        provider.GetRequiredService<Zendavia.Services.Orchestrations.IProfileReselectOrchestration>();
        
        inputManager.AppInputReceived += InputManager_AppInputReceived;
        inputManager.InputDeviceChanged += InputManager_InputDeviceChanged;
        userSession.RoleChanged += (s, e) =>
        {
            // Arguments of any other type are ignored, and no reroute happens.
            if (e is UserSessionRoleChangedArgs args)
            {
                routeManagementService.RerouteForRole(args.NewRole);                
            }
        };
    }

    /// <summary>
    /// Returns the current instance of the application.
    /// </summary>
    public new static App Current => (App)Application.Current;

    /// <summary>
    /// Current casts directly, giving null when there is no application; this variant throws
    /// instead.
    /// </summary>
    public static App CurrentOrThrow => (App?)Application.Current ?? throw new System.NullReferenceException($"{nameof(App)} is null");

    /// <summary>
    /// Starts all registered <see cref="IHostedService"/> instances.
    /// This must be called once during application startup.
    /// </summary>
    /// <param name="services">Application's service provider</param>
    private async Task StartHostedServicesAsync(IServiceProvider services)
    {
        var hostedServices = services.GetServices<IHostedService>();

        // Services start one at a time, each awaited before the next, with no way to cancel.
        foreach (var service in hostedServices)
        {
            try
            {
                await service.StartAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                // A failing service is logged and the loop moves on, so one fault does not stop
                // the rest from starting.
                _logger.LogError(ex, "Hosted service {ServiceType} failed to start", service.GetType().Name);
            }
        }
    }

    private void ConfigureExceptionReporting()
    {
        // The details are logged before reporting, and the finally block exits with code 1 even if
        // reporting throws.
        AppDomain.CurrentDomain.UnhandledException += (sender, error) =>
        {
            LogUnhandledException(_logger, error.ExceptionObject?.ToString());

            try
            {
                if (error.ExceptionObject is Exception ex)
                {
                    _bugsnag.Notify(ex, Severity.Error);
                }
            }
            catch (InvalidCastException ice)
            {
                _bugsnag.Notify(ice);
            }
            finally
            {
                Environment.Exit(1);
            }
        };

        // Marking the exception observed stops the runtime from escalating it; it is reported as a
        // warning, not an error.
        TaskScheduler.UnobservedTaskException += (sender, error) =>
        {
            LogUnobservedException(_logger, error.Exception?.ToString());
            _bugsnag.Notify(error.Exception, Severity.Warning);
            error.SetObserved();
        };
        
        AppDomain.CurrentDomain.ProcessExit += (s, e) =>
        {
            try
            {
                _logger.LogInformation("Zendavia is shutting down.");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Cleanup during ProcessExit failed.");
            }
        };
    }

    /// <summary>
    /// The generator supplies these partial method bodies, which is why the class is partial.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Critical, Message = "UNHANDLED EXCEPTION: {Details}")]
    private static partial void LogUnhandledException(ILogger logger, string details);

    [LoggerMessage(Level = LogLevel.Error, Message = "UNOBSERVED EXCEPTION: {Details}")]
    private static partial void LogUnobservedException(ILogger logger, string details);

    private void InputManager_AppInputReceived(object? sender, NavigationEvent e)
    {
        // Input is dropped when no window is registered or the current one lacks focus, and only
        // presses are forwarded, not releases.
        var windowContainer = _windowRegistry.Current;
        if (windowContainer is null)
            return;

        if (!windowContainer.IsFocused)
            return;

        if (e.Pressed)
            windowContainer.FocusManager.HandleInputCommands(e);
    }

    private void InputManager_InputDeviceChanged(object? sender, InputDeviceChangedEvent e)
    {
        // The flag is static and becomes true only for a gamepad, so any other device turns focus
        // navigation off.
        FocusManager.IsEnabled = e.NewDeviceType.IsGamepad();

        if (FocusManager.IsEnabled)
        {
            var windowContainer = _windowRegistry.Current;
            if (windowContainer is null)
                return;

            // The focus request is not awaited.
            _ = windowContainer.FocusManager.EnsureFirstFocusAsync(false);
        }
    }
}
