namespace Zendavia.Shared.Contracts.Auth;


/// <summary>
/// Request body for terminating all sessions belonging to the authenticated account.
/// </summary>
/// <param name="KeepThisDevice">
/// Controls whether the caller's current device session should survive the global logout.
/// <para><c>true</c> keeps the caller signed in and terminates every other device session.</para>
/// <para><c>false</c> terminates every device session, including the caller's own.</para>
/// </param>
public sealed record LogoutEverywhereRequest(bool? KeepThisDevice);
