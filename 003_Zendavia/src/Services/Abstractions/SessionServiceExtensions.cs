/*
 * Fans session transitions out to every ISessionService: logout, profile-switch reset, cancel and
 * end. The async transitions go through ResetEachAsync, which logs and swallows each failure so
 * later services still run. EndAllProfileSwitches is a plain loop: an exception from one service
 * skips the rest and reaches the caller.
 */
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Abstractions;

/// <summary>
/// Application-level fan-out for session boundaries.
/// </summary>
public static class SessionServiceExtensions
{
    /// <summary>
    /// Full logout: resets every session service. A service that fails is
    /// logged and skipped, so one bad service never blocks logout.
    /// </summary>
    public static Task ResetAllForLogoutAsync(this IEnumerable<ISessionService> sessionServices, ILogger? logger)
        => sessionServices.ResetEachAsync(static s => s.ResetForLogout(), "logout", logger);

    /// <summary>
    /// Same fan-out as logout, but calls ResetForProfileSwitch on each service.
    /// </summary>
    public static Task ResetAllForProfileSwitchAsync(this IEnumerable<ISessionService> sessionServices, ILogger? logger)
        => sessionServices.ResetEachAsync(static s => s.ResetForProfileSwitch(), "profile switch", logger);

    /// <summary>
    /// This is synchronous and has no catch, unlike the other transitions.
    /// </summary>
    public static void EndAllProfileSwitches(this IEnumerable<ISessionService> sessionServices)
    {
        foreach (var sessionService in sessionServices)
            sessionService.EndProfileSwitch();
    }

    public static Task CancelAllProfileSwitchesAsync(this IEnumerable<ISessionService> sessionServices, ILogger? logger)
        => sessionServices.ResetEachAsync(static s => s.CancelProfileSwitch(), "rejected profile switch", logger);

    /// <summary>
    /// Services are awaited one after another in enumeration order, not in parallel, so a slow
    /// service delays every later one.
    /// </summary>
    private static async Task ResetEachAsync(
        this IEnumerable<ISessionService> sessionServices,
        Func<ISessionService, Task> reset,
        string transition,
        ILogger? logger)
    {
        foreach (var sessionService in sessionServices)
        {
            try
            {
                await reset(sessionService);
            }
            catch (Exception ex)
            {
                // With a null logger, a failing service is skipped with no record.
                logger?.LogError(ex, "{SessionService} failed to reset for {Transition}; continuing with the rest.",
                    sessionService.GetType().Name, transition);
            }
        }
    }
}
