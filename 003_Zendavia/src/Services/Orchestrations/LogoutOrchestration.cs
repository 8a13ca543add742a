/*
 * Runs the logout sequence, account logout first and then the shell reset, either when called
 * directly or when a ShouldLogoutMessage arrives through the messenger, which hands the work to a
 * thread-pool task. A one-slot semaphore lets only one logout run at a time. Overlapping requests
 * are dropped, except that a user-initiated request arriving during a logout with another reason
 * waits and then runs its own full pass. The shell is reset even when the account step throws.
 * Dispose unregisters from the messenger and releases the semaphore.
 */
using Zendavia.Enums.Users;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.Services.StateManagement;
using CommunityToolkit.Mvvm.Messaging;

namespace Zendavia.Services.Orchestrations;

/// <summary>
/// Drives the logout flow: tears down the user session and auth state, then resets the shell back to the login flow.
/// </summary>
public class LogoutOrchestration : ILogoutOrchestration, IDisposable
{
    private readonly IAccountService _accountService;
    private readonly IShellManagementService _shellManagementService;
    private readonly IMessenger _messenger;
    private readonly ILogger<LogoutOrchestration> _logger;

    private bool _disposed;
    /// <summary>
    /// Reason of the logout currently holding the lock, or null when idle; a rejected caller reads
    /// it to decide whether to drop or wait.
    /// </summary>
    private SessionEndReason? _inProgress;
    private readonly SemaphoreSlim _logoutLock = new(1, 1);

    public LogoutOrchestration(IAccountService accountService, IShellManagementService shellManagementService, IMessenger messenger,
        ILogger<LogoutOrchestration> logger)
    {
        _accountService = accountService;
        _shellManagementService = shellManagementService;
        _messenger = messenger;
        _logger = logger;

        _messenger.Register<ShouldLogoutMessage>(this, (_, message) =>
        {
            var reason = message.Value;
            // The handler returns at once and the flow runs on the thread pool; exceptions are
            // logged here because nothing awaits this task.
            _ = Task.Run(async () =>
            {
                try
                {
                    await LogoutAsync(reason);
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception, "Unhandled exception in dispatched logout flow.");
                }
            });
        });
    }

    public async Task LogoutAsync(SessionEndReason reason)
    {
        // WaitAsync(0) returns false immediately instead of blocking. Example: a logout with a
        // reason other than UserInitiated is running and the user signs out, so the request waits
        // below and then runs the whole flow again. A second UserInitiated request during a
        // UserInitiated logout is dropped.
        if (!await _logoutLock.WaitAsync(0))
        {
            if (reason != SessionEndReason.UserInitiated || _inProgress == SessionEndReason.UserInitiated)
            {
                _logger.LogInformation("Logout already in progress ({InProgress}); dropping {Reason}.", _inProgress, reason);
                return;
            }

            _logger.LogInformation("User tried signing out while an in progress {InProgress} logout.", _inProgress);
            await _logoutLock.WaitAsync();
        }

        _inProgress = reason;
        try
        {
            _logger.LogInformation("Starting logout flow ({Reason}).", reason);

            await _accountService.Logout(reason);
            await _shellManagementService.LogoutAsync();

            _logger.LogInformation("Logout flow completed ({Reason}).", reason);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error during orchestrated logout flow ({Reason}).", reason);
            // Ensure the shell does not remain stuck on an authenticated state even if side effects failed.
            try
            {
                await _shellManagementService.LogoutAsync();
            }
            catch (Exception resetException)
            {
                _logger.LogError(resetException, "Failed to reset shell during logout recovery.");
            }
        }
        finally
        {
            // Cleared before Release so this call cannot overwrite the reason set by the next
            // holder of the lock.
            _inProgress = null;
            _logoutLock.Release();
        }
    }

    public void Dispose()
    {
        if (_disposed)
            return;

        _messenger.UnregisterAll(this);
        _logoutLock.Dispose();
        _disposed = true;
    }
}
