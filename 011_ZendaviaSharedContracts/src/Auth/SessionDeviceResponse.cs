using Zendavia.Shared.Domain.Enums.Auth;
using NodaTime;

namespace Zendavia.Shared.Contracts.Auth;


/// <summary>
/// A single device session entry, as exposed to the authenticated account's settings screen.
/// </summary>
/// <param name="Id">Stable identifier of the session — use it to terminate this specific device.</param>
/// <param name="Surface">Which app surface issued the session (Web or App).</param>
/// <param name="DeviceName">Client-supplied human-readable device label, or <c>null</c> when the client did not report one.</param>
/// <param name="AppName">Client-supplied app label, or <c>null</c> when the client did not report one.</param>
/// <param name="Platform">Client-supplied OS identifier (e.g. <c>"ios"</c>, <c>"android"</c>, <c>"windows"</c>, <c>"macos"</c>, <c>"linux"</c>), or <c>null</c> when not reported.</param>
/// <param name="ApproxCountry">Two-letter country code that approximates the caller's location at sign-in, or <c>null</c> when unknown.</param>
/// <param name="CreatedAt">When the session was issued.</param>
/// <param name="LastActiveAt">Most recent rotation timestamp on this session (updated on every silent access-token refresh).</param>
/// <param name="MayBeClosed">
/// <c>true</c> when the caller may terminate this session; <c>false</c> for the caller's own current
/// session (the UI shows an "or sign out here" affordance instead of a close button).
/// </param>
public sealed record SessionDeviceResponse(
    Guid            Id,
    SessionSurface  Surface,
    string?         DeviceName,
    string?         AppName,
    string?         Platform,
    string?         ApproxCountry,
    Instant         CreatedAt,
    Instant         LastActiveAt,
    bool            MayBeClosed,
    bool            IsCurrent
);
