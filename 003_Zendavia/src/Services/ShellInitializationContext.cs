using Zendavia.Logging;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Navigation.Redirection;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;

namespace Zendavia.Services;

/// <summary>
/// Scoped per shell: the services a shell and its view model take at construction, and the
/// identity that ShellManagementService sets on the scope before it resolves the shell.
/// </summary>
public sealed class ShellInitializationContext(
    IServiceProvider serviceProvider,
    ViewModelDeps viewModelDeps,
    IUpdateService updateService,
    IMediaPlaybackService mediaPlaybackService,
    IConnectivityService connectivityService,
    INavigationRedirectionService navigationRedirectionService,
    IUserSession userSession,
    IExceptionReporter exceptionReporter)
{
    /// <summary>The provider of this shell's scope.</summary>
    public IServiceProvider ServiceProvider { get; } = serviceProvider;
    public ViewModelDeps ViewModelDeps { get; } = viewModelDeps;
    public IUpdateService UpdateService { get; } = updateService;
    public IMediaPlaybackService MediaPlaybackService { get; } = mediaPlaybackService;
    public IConnectivityService ConnectivityService { get; } = connectivityService;
    public INavigationRedirectionService NavigationRedirectionService { get; } = navigationRedirectionService;
    public IUserSession UserSession { get; } = userSession;
    public IExceptionReporter ExceptionReporter { get; } = exceptionReporter;

    /// <summary>-1 until <see cref="SetIdentity"/> runs.</summary>
    public long Identifier { get; private set; } = -1;
    public long? InitializationIdentifier { get; private set; }

    public void SetIdentity(ShellIdentity identity)
    {
        Identifier = identity.Identifier;
        InitializationIdentifier = identity.InitializationIdentifier;
    }
}
