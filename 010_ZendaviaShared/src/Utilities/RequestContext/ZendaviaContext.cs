using System.Diagnostics.CodeAnalysis;
using Zendavia.Shared.Utilities.Analytics;

namespace Zendavia.Shared.Utilities.RequestContext;

/// <summary>
///     Zendavia context for the current request.
/// </summary>
public class ZendaviaContext
{
    /// <summary>
    ///     Profile-level context: carries information about the user's active profile.
    /// </summary>
    public CurrentUser User { get; init; }

    /// <summary>
    ///     Language id for the current request.
    /// </summary>
    public long LanguageId { get; init; }

    /// <summary>
    ///     Analytics event context: system-level information about the client.
    /// </summary>
    public required AnalyticsEventContext AnalyticsEventContext { get; init; }

    /// <summary>
    ///     Checks if the current request has an authenticated user.
    /// </summary>
    [MemberNotNullWhen(true, nameof(User))]
    public bool IsAuthenticated => User != null;
}
