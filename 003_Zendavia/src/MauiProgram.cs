/*
 * Sets up the app's host: Velopack's start-up handling runs first, then the MAUI builder gets the
 * app type, the toolkit, Windows lifecycle hooks, custom control handlers and a caching source for
 * URI images. One Bugsnag client is built before the container and is used twice: by the Serilog
 * logger through a sink, and by the container as IClient. Grouped extension registrations come
 * next, then single singletons and a tick scheduler with its update task. Keyboard and mouse input
 * sources are reattached to a window each time it is activated or its page changes.
 */
namespace Zendavia;

using Bugsnag;
using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.Messaging;
using LormeDor.Core.Services;
using LormeDor.Input.Extensions;
using LormeDor.Input.Sources.Gamepad;
using LormeDor.Input.Sources.Keyboard;
using LormeDor.Input.Sources.Mouse;
using Mapster;
using MapsterMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.LifecycleEvents;
using Microsoft.Maui.Networking;
using Serilog;
using Solrelio3.Services.Platform;
using Velopack;
using Zendavia.Backgrounds;
using Zendavia.Controls;
using Zendavia.Controls.BasicWebViewNS;
using Zendavia.Controls.PaginatedScrollView;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.Handlers;
using Zendavia.Environmental;
using Zendavia.Extensions;
using Zendavia.Logging;
using Zendavia.Logging.Enrichers;
using Zendavia.Mappers;
using Zendavia.Mvvm;
using Zendavia.Scheduling;
using Zendavia.Scheduling.Tasks;
using Zendavia.Services;
using Zendavia.Services.Appearance;
using Zendavia.Services.Audio;
using Zendavia.Services.Media;
using Zendavia.Services.Orchestrations;
using Zendavia.Services.Platform;
using Zendavia.Services.Popups;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.Windowing;

public static class MauiProgram
{
    /// <summary>
    /// Builds the app: the platform host calls this once, before it asks the app for its window.
    /// </summary>
    public static MauiApp CreateMauiApp()
    {
        // Velopack's launch handling runs before any builder, logger or service exists.
        InitializeVelopack();

        var builder = MauiApp.CreateBuilder();
        // URI images load through CachedUriImageSourceService, which is built by hand with a
        // logger taken from the container.
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .ConfigureLifecycleEvents(events => events.AddZendaviaWindowsHandlers()
                .AddWindows(windows => windows.OnPlatformMessage((_, args) => Message.OnPlatformMessage(args))
                    .OnActivated((window, _) => AttachInputSources(window))))
            .ConfigureMauiHandlers(handlers =>
            {
                // Each pair maps a cross-platform control to the handler that builds its native
                // view, so a control left off this list has no handler to render it.
                handlers.AddHandler<ContentButton, ContentButtonHandler>();
                handlers.AddHandler<PaginatedScrollView, PaginatedScrollViewHandler>();
                handlers.AddHandler<UnScrollView, UnScrollViewHandler>();
                handlers.AddHandler<AdaptiveCollectionView, AdaptiveCollectionViewHandler>();
                handlers.AddHandler<ViewboxPresenter, ViewboxPresenterHandler>();
                handlers.AddHandler<SelectableLabel, SelectableLabelHandler>();
                handlers.AddHandler<BasicWebView, BasicWebViewHandler>();
                handlers.AddHandler<ZendaviaWebView, ZendaviaWebViewHandler>();
                // The handler's type is written with its namespace because Controls.VideoPlayerNS
                // is not in the using list.
                handlers.AddHandler<VideoPlayer, Controls.VideoPlayerNS.VideoPlayerHandler>();
            })
            .ConfigureImageSources(sources => sources.AddService<UriImageSource>(services =>
                new CachedUriImageSourceService(services.GetRequiredService<ILogger<CachedUriImageSourceService>>())));

        // The client is built before the logger because the Bugsnag sink needs it, and the same
        // instance is registered as IClient further down.
        var bugsnag = new Client(new Configuration(BuildConstants.BugsnagApiKey)
        {
            // Reports leave only from production builds, so a local run reaches no outside service.
            ReleaseStage = BuildConstants.DeploymentEnvironment,
            NotifyReleaseStages = ["Production"],
        });
        // Every event gets the three enrichers' properties and is then written as JSON to a daily
        // rolling file under app data and passed to the Bugsnag sink. Serilog puts the date
        // between "zendavia-" and ".json", so each day gets its own file.
        Log.Logger = new LoggerConfiguration()
            .Enrich.With(new ActivityEnricher(), new ApplicationEnricher(), new OsEnricher())
            .WriteTo.File(new Serilog.Formatting.Json.JsonFormatter(),
                Path.Combine(FileSystem.AppDataDirectory, "logs", "zendavia-.json"),
                rollingInterval: RollingInterval.Day)
            .WriteTo.Sink(new BugsnagSerilogSink(bugsnag))
            .CreateLogger();
        // With dispose set to true, the logging provider disposes the static logger when the host
        // shuts down, and that flushes the file sink.
        builder.Logging.AddSerilog(dispose: true);

        var services = builder.Services;
        services.AddSingleton<IClient>(bugsnag);
        // This is the process-wide default messenger, so injected and static users share the same
        // recipients.
        services.AddSingleton<IMessenger>(WeakReferenceMessenger.Default);
        services.AddSingleton(MapsterConfig.Build());
        services.AddSingleton<IMapper, ServiceMapper>();
        // The system clock and the MAUI connectivity and app-info singletons are registered as
        // instances, so consumers receive them through constructors instead of static properties.
        services.AddSingleton(TimeProvider.System);
        services.AddSingleton(Connectivity.Current);
        services.AddSingleton(AppInfo.Current);
        services.AddSingleton<ViewModelDeps>();
        // Taking a Lazy delays resolving the IUserSession singleton until the first read of Value,
        // so a service can depend on the session without building it at construction time.
        services.AddSingleton(sp => new Lazy<IUserSession>(sp.GetRequiredService<IUserSession>));

        // AddDomainServices receives the process command-line arguments. With Microsoft DI, when a
        // service type is registered more than once, the last registration wins when a single
        // instance is resolved, so the singletons added below take precedence over any of the same
        // type added here.
        services
            .AddApiClientInfrastructure()
            .AddZendaviaWebViewProxyClient()
            .AddApiClients()
            .AddV2ApiClients()
            .AddDomainServices(Environment.GetCommandLineArgs())
            .AddPages()
            .AddViewModels()
            .AddShells()
            .AddSoundEffects()
            .AddMultimodalInput(input =>
            {
                // AttachInputSources later resolves the keyboard and mouse sources by their
                // concrete types.
                input.UseSource<KeyboardInputSource>();
                input.UseSource<MouseInputSource>();
                input.UseSource<GamepadInputSource>();
            });

        // Every registration below gives one instance for the app's lifetime, shared by all
        // windows.
        services.AddSingleton<IAlertService, AlertService>();
        services.AddSingleton<IAppearanceService, AppearanceService>();
        services.AddSingleton<IBusyDispatcher, BusyDispatcher>();
        services.AddSingleton<IConnectivityService, ConnectivityService>();
        services.AddSingleton<IFileCacheService, FileCacheService>();
        services.AddSingleton<IMediaViewerService, MediaViewerService>();
        services.AddSingleton<IZendaviaPopupPresenter, ZendaviaPopupPresenter>();
        services.AddSingleton<IZendaviaWebAppRoutesService, ZendaviaWebAppRoutesService>();
        services.AddSingleton<IZendaviaPreferences, ZendaviaPreferencesService>();
        services.AddSingleton<ILogoutOrchestration, LogoutOrchestration>();
        services.AddSingleton<IProfileReselectOrchestration, ProfileReselectOrchestration>();
        services.AddSingleton<IDialogService, MauiDialogService>();
        services.AddSingleton<IUserSession, UserSession>();
        services.AddSingleton<IGameBackfillStore, GameBackfillStore>();
        services.AddSingleton<ISessionStateStore, SessionStateStore>();
        services.AddSingleton<IStaticImageStore, StaticImageStore>();
        services.AddSingleton<IUserStore, UserStore>();
        services.AddSingleton<IExceptionReporter, BugsnagExceptionReporter>();
        services.AddSingleton<IWindowCreator, WindowCreator>();
        services.AddSingleton<IWindowRegistry<ZendaviaWindow>, WindowRegistry<ZendaviaWindow>>();
        services.AddSingleton<IBrowserLauncher, MauiBrowserLauncher>();
        services.AddSingleton<IMainThreadDispatcher, MauiMainThreadDispatcher>();
        services.AddSingleton<IPreferencesService, MauiPreferencesService>();
        services.AddSingleton<ISecureStorageService, MauiSecureStorageService>();
        // A factory is used because the one-minute interval is not a container service:
        // ActivatorUtilities takes the TimeSpan as given and fills every other constructor
        // parameter from the container.
        services.AddSingleton(sp =>
        {
            // One tick a minute: each task counts ticks up to its own IntervalTicks.
            var scheduler = ActivatorUtilities.CreateInstance<TickScheduler>(sp, TimeSpan.FromMinutes(1));
            // The update-check task is registered before the scheduler is returned, so it is
            // present from the first resolution.
            scheduler.RegisterTask(ActivatorUtilities.CreateInstance<UpdateCheckTask>(sp));
            return scheduler;
        });
        services.AddHostedService<MinuteWorker>();

        // Build fixes the service collection, so nothing can be registered after this call.
        return builder.Build();
    }

    /// <summary>
    /// Keyboard and mouse input follow the activated window: the sources listen on its root element.
    /// </summary>
    private static void AttachInputSources(Microsoft.UI.Xaml.Window platformWindow)
    {
        // Early in start-up there may be no platform application or matching window yet, and then
        // nothing is attached.
        var services = IPlatformApplication.Current?.Services;
        // The MAUI window is found through its handler's native view, so a window that has no
        // handler yet never matches.
        var window = IPlatformApplication.Current?.Application?.Windows.OfType<Window>()
            .FirstOrDefault(w => w.Handler?.PlatformView == platformWindow);
        if (services is null || window is null)
            return;
        services.GetRequiredService<KeyboardInputSource>().Attach(window);
        services.GetRequiredService<MouseInputSource>().Attach(window);
        // A new shell (sign-in, sign-out) comes behind the start-up splash, which moves the root into
        // a grid of its own: the sources move to the root the window then has, as its focus manager does.
        window.PropertyChanged -= OnWindowPageChanged;
        // Removing the handler before adding it keeps exactly one subscription, even though this
        // method runs on every activation and every page change.
        window.PropertyChanged += OnWindowPageChanged;
    }

    private static void OnWindowPageChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only Page changes count, and only while the handler still wraps a WinUI window. The
        // window is then looked up again from that native window.
        if (e.PropertyName == nameof(Window.Page) && sender is Window { Handler.PlatformView: Microsoft.UI.Xaml.Window platformWindow })
            AttachInputSources(platformWindow);
    }

    private static void InitializeVelopack()
    {
        // Create a logger for Velopack
        var loggerFactory = LoggerFactory.Create(builder =>
        {
            builder.AddConsole();
        });
        var velopackLogger = loggerFactory.CreateLogger<VelopackApp>();

        // Run handles Velopack's own launch hooks before the rest of start-up continues.
        VelopackApp.Build()
            .Run();
    }
}
