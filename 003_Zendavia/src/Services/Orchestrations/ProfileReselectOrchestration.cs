/*
 * Moves the signed-in user back to profile selection by clearing the profile on the user session
 * and then switching the shell to the selection flow. Requests come directly or from a
 * ProfileSelectionRequiredMessage, which starts the work on the thread pool. A one-slot semaphore
 * drops any request that arrives while one is running. The flow does nothing once the session is
 * no longer authenticated. Errors inside the flow are logged and not rethrown.
 */
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;

namespace Zendavia.Services.Orchestrations;

/// <summary>
/// Returns the user to gaming-profile selection when the active profile is rejected, keeping the session alive.
/// </summary>
public sealed class ProfileReselectOrchestration : IProfileReselectOrchestration, IDisposable
{
    private readonly IShellManagementService _shellManagementService;
    private readonly IUserSession _userSession;
    private readonly IMessenger _messenger;
    private readonly ILogger<ProfileReselectOrchestration> _logger;

    private bool _disposed;
    private readonly SemaphoreSlim _reselectLock = new(1, 1);

    public ProfileReselectOrchestration(
        IShellManagementService shellManagementService,
        IUserSession userSession,
        IMessenger messenger,
        ILogger<ProfileReselectOrchestration> logger)
    {
        _shellManagementService = shellManagementService;
        _userSession = userSession;
        _messenger = messenger;
        _logger = logger;

        _messenger.Register<ProfileSelectionRequiredMessage>(this, (_, _) =>
        {
            _ = Task.Run(async () =>
            {
                try
                {
                    await ReturnToProfileSelectionAsync();
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception, "Unhandled exception returning the user to profile selection.");
                }
            });
        });
    }

    public async Task ReturnToProfileSelectionAsync()
    {
        // A non-blocking attempt, so a duplicate returns at once rather than queuing and at most
        // one reselection runs.
        if (!await _reselectLock.WaitAsync(0))
        {
            _logger.LogInformation("Profile reselection already in progress; ignoring duplicate request.");
            return;
        }

        try
        {
            // Checked inside the lock because the message-driven call runs later on the thread
            // pool, after the session may already have ended.
            if (!_userSession.IsAuthenticated)
            {
                _logger.LogInformation("Session ended before profile reselection ran; leaving it to the logout flow.");
                return;
            }

            _logger.LogInformation("Returning the user to profile selection.");

            // The profile is cleared before the shell switch is awaited; if the switch throws, the
            // profile stays cleared and the error is only logged.
            _userSession.ClearProfile();
            await _shellManagementService.ReturnToProfileSelectionAsync();

            _logger.LogInformation("Profile reselection completed.");
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error returning the user to profile selection.");
        }
        finally
        {
            _reselectLock.Release();
        }
    }

    public void Dispose()
    {
        if (_disposed)
            return;

        _messenger.UnregisterAll(this);
        _reselectLock.Dispose();
        _disposed = true;
    }
}
