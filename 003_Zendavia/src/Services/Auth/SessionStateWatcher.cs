using CommunityToolkit.Mvvm.Messaging;
using Zendavia.ApiClients;
using Zendavia.ApiClients.HttpHeaderHandlers;
using Zendavia.ApiClients.V2;
using Zendavia.Enums.Users;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Zendavia.Shared.Contracts.Auth;
using Refit;

namespace Zendavia.Services.Auth;

/// <summary>
/// Brings authentication state observed on incoming responses back in line with the
/// client, which is the only component that acts on it. The server changes session state
/// unattended (inactivity timeout, revocation) and announces the change only through
/// response cookies, and an Unauthorized response can arrive carrying no state at all.
/// </summary>
/// <remarks>
/// The reactions hop to a background thread so they do not depend on which caller holds
/// the thread's synchronization context. When an Unauthorized response completes with no
/// state at all, <see cref="RecheckSession"/> asks the session endpoint; changes its report
/// causes go through the store like any other observation.
/// </remarks>
public sealed class SessionStateWatcher : IDisposable
{
    /// <summary>
    /// Attempts of the session check before giving up until the next
    /// Unauthorized response requests one.
    /// </summary>
    private const int CheckAttempts = 3;

    /// <summary>
    /// Minimum time between starts of the check cycle, so one that degenerates into
    /// retrying the endpoint does not become a loop of its own.
    /// </summary>
    private static readonly TimeSpan MinimumCheckInterval = TimeSpan.FromSeconds(10);

    private readonly ISessionStateStore _store;
    private readonly IUserSession _userSession;
    private readonly IMessenger _messenger;
    private readonly IServiceProvider _serviceProvider;
    private readonly SessionRotationGate _rotationGate;
    private readonly TimeProvider _timeProvider;
    private readonly ILogger<SessionStateWatcher> _logger;
    private int _checkInProgress;
    private long _lastCheckedTicks;
    private bool _disposed;

    public SessionStateWatcher(
        ISessionStateStore store,
        IUserSession userSession,
        IMessenger messenger,
        IServiceProvider serviceProvider,
        SessionRotationGate rotationGate,
        TimeProvider timeProvider,
        ILogger<SessionStateWatcher> logger)
    {
        _store = store;
        _userSession = userSession;
        _messenger = messenger;
        _serviceProvider = serviceProvider;
        _rotationGate = rotationGate;
        _timeProvider = timeProvider;
        _logger = logger;

        _store.Changed += OnSessionStateChanged;
        _userSession.SessionEnded += OnSessionEnded;
        // A static lambda avoids capturing this; the messenger passes the recipient back to it
        // instead.
        _messenger.Register<SessionStateUnknownMessage>(this, static (recipient, _) =>
            ((SessionStateWatcher)recipient).RecheckSession());
    }

    private void OnSessionEnded(object? sender, EventArgs e)
    {
        // Dropping the stored state on sign-out keeps a later login from comparing against the
        // previous user's state.
        _store.Reset();
    }

    private void OnSessionStateChanged(object? sender, SessionStateChangedEventArgs e)
    {
        // Changes seen while no one is signed in are ignored, so a logged-out client never
        // receives a second logout.
        if (!_userSession.IsAuthenticated) return;

        if (!e.Current.IsAuthenticated)
        {
            _logger.LogInformation("Server reports the session is no longer authenticated; ending the session.");
            Dispatch(() => _messenger.Send(
                new ShouldLogoutMessage(SessionEndReason.ServerRevoked)));
            return;
        }

        // Only a change from selected to not selected counts; a state that never had a profile
        // does not send the user back.
        if (!e.Current.IsProfileSelected && e.Previous?.IsProfileSelected == true)
        {
            _logger.LogInformation("Session was refreshed without a profile; sending the user back to profile selection.");
            Dispatch(() => _messenger.Send(new ProfileSelectionRequiredMessage()));
        }
    }

    /// <summary>
    /// Re-checks an unauthenticated session on a background thread, running at most one
    /// check at a time.
    /// </summary>
    private void RecheckSession()
    {
        // The flag is claimed atomically here and released only in the finally block of the async
        // check, so overlapping Unauthorized responses start at most one check.
        if (!_userSession.IsAuthenticated) return;
        if (Interlocked.CompareExchange(ref _checkInProgress, 1, 0) != 0) return;

        // The rotation generation is taken now, so a rotation that happens before the check runs
        // makes the gate refuse this stale attempt.
        var generation = _rotationGate.Generation;
        _ = Task.Run(() => RecheckSessionAsync(generation));
    }

    private async Task RecheckSessionAsync(int generation)
    {
        try
        {
            var now = _timeProvider.GetUtcNow();
            // With the 10 s minimum, a check at t = 0 followed by a request at t = 4 s returns at
            // once; the in-progress flag is still cleared in finally.
            if (now.UtcTicks - Interlocked.Read(ref _lastCheckedTicks) < MinimumCheckInterval.Ticks) return;
            Interlocked.Exchange(ref _lastCheckedTicks, now.UtcTicks);

            _logger.LogInformation("Unauthorized response carried no session state; checking the session endpoint.");

            for (var attempt = 1; attempt <= CheckAttempts; attempt++)
            {
                if (attempt > 1)
                {
                    // Two and four seconds between tries.
                    await Task.Delay(TimeSpan.FromSeconds(attempt - 1) * 2, _timeProvider);
                }

                // Three attempts with waits of 2 s and 4 s, at most about 6 s of waiting before
                // giving up.
                if (await TryCheckOnceAsync(attempt, generation)) return;
            }

            _logger.LogWarning("Session endpoint returned no session state after {Attempts} attempts; leaving the session unchanged.", CheckAttempts);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Session check failed; leaving the session unchanged.");
        }
        finally
        {
            Interlocked.Exchange(ref _checkInProgress, 0);
        }
    }

    /// <summary>
    /// One attempt at the session check; returns true when no further attempt is needed.
    /// </summary>
    private async Task<bool> TryCheckOnceAsync(int attempt, int generation)
    {
        // Snapshot taken before the call so a change that lands while the request is in flight can
        // be detected.
        var before = _store.Current;

        // A fresh scope per attempt gives each one its own scoped API client, which is disposed
        // with the scope.
        using var scope = _serviceProvider.CreateScope();
        var authApiClient = scope.ServiceProvider.GetRequiredService<Zendavia.ApiClients.V2.IAuthApiClient>();

        try
        {
            ApiResponse<UserSessionResponse>? response = null;
            // The request runs through the rotation gate, so it is serialized with other session
            // rotations; the result is true only on a success status.
            var rotated = await _rotationGate.RotateAsync(generation, async () =>
            {
                response = await authApiClient.GetSession();
                return response.IsSuccessStatusCode;
            });

            if (rotated) return true;

            // A state change that arrived meanwhile answers the question.
            if (!Equals(_store.Current, before)) return true;

            _logger.LogInformation("Session check attempt {Attempt} of {Total} returned {Status} with no session state.",
                attempt, CheckAttempts, (int?)response?.StatusCode);
            return false;
        }
        catch (Exception ex)
        {
            _logger.LogInformation(ex, "Session check attempt {Attempt} of {Total} failed.", attempt, CheckAttempts);
            return false;
        }
    }

    /// <summary>
    /// Runs a reaction off the calling thread (so it does not inherit the caller's
    /// synchronization context) and logs any exception it throws.
    /// </summary>
    private void Dispatch(Action action)
    {
        _ = Task.Run(() =>
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unhandled exception reacting to a session state change.");
            }
        });
    }

    public void Dispose()
    {
        // Guarded so a second Dispose does not unsubscribe twice.
        if (_disposed) return;
        _store.Changed -= OnSessionStateChanged;
        _userSession.SessionEnded -= OnSessionEnded;
        _messenger.UnregisterAll(this);
        _disposed = true;
    }
}
