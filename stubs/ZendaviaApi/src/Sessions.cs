// Stands in for the Zendavia backend's cookie session: the __Secure-KSID session cookie, the
// __Secure-KRID refresh cookie, the __Secure-KCSRF double-submit token and the __Secure-KSST state
// cookie the app's SessionStateHandler reads.
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Http;
using NodaTime;
using NodaTime.Serialization.SystemTextJson;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Domain.Constants.FeatureFlags;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.Entitlements;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace ZendaviaApi;

/// <summary>
/// The JSON forms of the two API versions, matching the app's Refit settings: v1 has no enum
/// converter (enums travel as numbers unless their type names a converter), v2 sends enums as
/// names and NodaTime types in their ISO forms. Both read names case-insensitively.
/// </summary>
public static class ApiJson
{
    public static readonly JsonSerializerOptions V1 = new(JsonSerializerDefaults.Web);

    public static readonly JsonSerializerOptions V2 = new JsonSerializerOptions(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    }.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
}

public static class Sessions
{
    public const string SessionCookie = "__Secure-KSID";
    public const string RefreshCookie = "__Secure-KRID";
    public const string CsrfCookie = "__Secure-KCSRF";
    public const string StateCookie = "__Secure-KSST";
    public const string CsrfHeader = "X-Zendavia-CSRF-Token";

    public static readonly TimeSpan SessionLifetime = TimeSpan.FromHours(1);
    public static readonly TimeSpan RememberedRefreshLifetime = TimeSpan.FromDays(30);
    public static readonly TimeSpan RefreshLifetime = TimeSpan.FromDays(1);

    private const string SessionItem = "zendavia.session";

    /// <summary>The live session the request's KSID cookie names, or null.</summary>
    public static Session? Find(Store store, HttpContext ctx)
    {
        if (!ctx.Request.Cookies.TryGetValue(SessionCookie, out var raw) || !Guid.TryParse(raw, out var id))
            return null;
        var session = store.Sessions.FirstOrDefault(s => s.Id == id);
        return session is not null && session.ExpiresAt > DateTimeOffset.UtcNow ? session : null;
    }

    /// <summary>The session an authenticated route runs under (set by <see cref="RequireSession"/>).</summary>
    public static Session Current(this HttpContext ctx) => (Session)ctx.Items[SessionItem]!;

    /// <summary>
    /// Endpoint filter for the routes that need a signed-in caller: 401 without a live session;
    /// on unsafe methods, 403 unless the CSRF header repeats the session's token.
    /// </summary>
    public static async ValueTask<object?> RequireSession(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
    {
        var ctx = context.HttpContext;
        var store = ctx.RequestServices.GetRequiredService<Store>();
        Session? session;
        lock (store.Gate)
            session = Find(store, ctx);
        if (session is null)
            return Results.Json(new { code = "Unauthorized", message = "No live session." }, ApiJson.V1, statusCode: StatusCodes.Status401Unauthorized);

        if (!HttpMethods.IsGet(ctx.Request.Method) && !HttpMethods.IsHead(ctx.Request.Method)
            && ctx.Request.Headers[CsrfHeader].ToString() != session.CsrfToken)
            return Results.Json(new { code = "CsrfTokenMismatch", message = "The CSRF header does not match the session." }, ApiJson.V1, statusCode: StatusCodes.Status403Forbidden);

        ctx.Items[SessionItem] = session;
        return await next(context);
    }

    /// <summary>Opens a session for the account, with its primary profile selected.</summary>
    public static Session Open(Store store, Account account, bool rememberMe)
    {
        var now = DateTimeOffset.UtcNow;
        var session = new Session
        {
            Id = Guid.NewGuid(),
            RefreshToken = Secrets.Token(),
            CsrfToken = Secrets.Token(),
            AccountId = account.Id,
            ProfileId = store.PrimaryProfile(account).Id,
            RememberMe = rememberMe,
            ExpiresAt = now + SessionLifetime,
            RefreshExpiresAt = now + (rememberMe ? RememberedRefreshLifetime : RefreshLifetime)
        };
        store.Sessions.Add(session);
        return session;
    }

    /// <summary>Gives the session a new id and refresh token (the old ones stop working).</summary>
    public static void Rotate(Session session)
    {
        var now = DateTimeOffset.UtcNow;
        session.Id = Guid.NewGuid();
        session.RefreshToken = Secrets.Token();
        session.ExpiresAt = now + SessionLifetime;
        session.RefreshExpiresAt = now + (session.RememberMe ? RememberedRefreshLifetime : RefreshLifetime);
    }

    public static bool HasZendaviaPlus(Store store, Account account) =>
        account.Subscription is { Status: SubscriptionStatus.Active or SubscriptionStatus.Trialing or SubscriptionStatus.PastDue or SubscriptionStatus.CancelPending }
        && FeatureFlags.IsEnabled(store, FeatureFlagNames.ZendaviaPlusEntitlement) == true;

    public static UserSessionResponse Response(Store store, Session session)
    {
        var account = store.AccountOf(session);
        var profile = (session.ProfileId is { } id ? store.ProfileById(id) : null) ?? store.PrimaryProfile(account);
#pragma warning disable CS0618 // ProfileRequired is deprecated but still part of the contract.
        return new UserSessionResponse(
            account.Id,
            account.LegacyId.ToString(),
            (CountryId)account.CountryId,
            HasZendaviaPlus(store, account),
            account.IsAccountTypeSelected,
            session.ProfileId is null,
            new SessionResponseProfile(profile.Id, profile.Type, profile.AgeGroupId, profile.LegacyId));
#pragma warning restore CS0618
    }

    /// <summary>Writes the four session cookies for a live session.</summary>
    public static void WriteCookies(Store store, HttpContext ctx, Session session)
    {
        var account = store.AccountOf(session);
        var profile = session.ProfileId is { } id ? store.ProfileById(id) : null;
        DateTimeOffset? persistent = session.RememberMe ? session.RefreshExpiresAt : null;

        Append(ctx, SessionCookie, session.Id.ToString(), httpOnly: true, persistent);
        Append(ctx, RefreshCookie, session.RefreshToken, httpOnly: true, persistent);
        Append(ctx, CsrfCookie, session.CsrfToken, httpOnly: false, persistent);
        Append(ctx, StateCookie, EncodeState(new Dictionary<string, object?>
        {
            ["a"] = true,
            ["r"] = true,
            ["p"] = profile is not null,
            ["pri"] = profile?.Type == ProfileType.Primary,
            ["kp"] = HasZendaviaPlus(store, account),
            ["ats"] = account.IsAccountTypeSelected,
            ["ai"] = profile is not null && (profile.AgeGroupId == AgeGroupId.Adult || profile.ParentalControls.Contains(ParentalControlAction.KaiAccess)),
            ["pid"] = profile?.Id,
            ["exp"] = session.ExpiresAt.ToUnixTimeSeconds()
        }), httpOnly: false, persistent);
    }

    /// <summary>Expires every session cookie (logout).</summary>
    public static void ClearCookies(HttpContext ctx)
    {
        foreach (var name in new[] { SessionCookie, RefreshCookie, CsrfCookie, StateCookie })
            ctx.Response.Cookies.Append(name, string.Empty, new CookieOptions { Path = "/", Expires = DateTimeOffset.UnixEpoch });
    }

    /// <summary>
    /// The state cookie value: the state's JSON under its short keys, unpadded base64url, as the
    /// app's ClientSessionState.Decode reads it.
    /// </summary>
    private static string EncodeState(Dictionary<string, object?> state) =>
        System.Buffers.Text.Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(state));

    // The stand-in serves plain HTTP on loopback, so the cookies carry no Secure attribute (a
    // cookie container would not send a Secure cookie over http).
    private static void Append(HttpContext ctx, string name, string value, bool httpOnly, DateTimeOffset? expires) =>
        ctx.Response.Cookies.Append(name, value, new CookieOptions
        {
            Path = "/",
            HttpOnly = httpOnly,
            SameSite = SameSiteMode.Lax,
            Expires = expires
        });
}
