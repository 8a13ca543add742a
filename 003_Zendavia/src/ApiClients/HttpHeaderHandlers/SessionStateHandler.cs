using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.Services.Auth;
using Zendavia.Stores;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

/// <summary>
/// Parses the server's <c>__Secure-KSST</c> cookie from responses and publishes the projection
/// to <see cref="ISessionStateStore"/>.
///
/// <para>
/// On a 401 without that cookie we send <see cref="SessionStateUnknownMessage"/>, unless the
/// response is a PIN challenge.
/// </para>
/// </summary>
public sealed class SessionStateHandler : DelegatingHandler
{
    private readonly ISessionStateStore _store;
    private readonly IMessenger _messenger;

    public SessionStateHandler(ISessionStateStore store, IMessenger messenger)
    {
        _store = store;
        _messenger = messenger;
    }

    /// <summary>
    /// Runs after the response arrives, so it sees Set-Cookie and status codes from every inner
    /// handler.
    /// </summary>
    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var response = await base.SendAsync(request, cancellationToken);

        if (SessionStateCookieReader.TryRead(response, out var state))
        {
            // A fresh session-state cookie takes priority even on a 401; the unknown message is
            // sent only when the cookie is absent.
            _store.Observe(state!);
        }
        else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized
                 && !await IsExcludedFromLogoutAsync(response))
        {
            _messenger.Send(new SessionStateUnknownMessage());
        }

        return response;
    }

    /// <summary>
    /// PIN endpoints return 401 too, but with code IncorrectPin / PinRequired: those do
    /// NOT invalidate the user session, they just mean the PIN challenge needs to be answered.
    /// </summary>
    private static async Task<bool> IsExcludedFromLogoutAsync(HttpResponseMessage response)
    {
        try
        {
            // The body needs to be re-readable for downstream handlers — buffer it.
            await response.Content.LoadIntoBufferAsync();
            var body = await response.Content.ReadAsStringAsync();
            if (string.IsNullOrWhiteSpace(body)) return false;

            // Any parse or type failure reaches the catch and counts as a real logout.
            var doc = System.Text.Json.JsonDocument.Parse(body);
            if (doc.RootElement.TryGetProperty("code", out var code))
            {
                var c = code.GetString();
                return c == "IncorrectPin" || c == "PinRequired";
            }
        }
        catch
        {
            // Best-effort: if the body isn't parseable, fall through to logout-the-user.
        }
        return false;
    }
}
