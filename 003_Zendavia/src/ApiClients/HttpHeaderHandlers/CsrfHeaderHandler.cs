using System.Net;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

/// <summary>
/// Attaches the <c>X-Zendavia-CSRF-Token</c> header for the double-submit-cookie guard:
/// reads the <c>__Secure-KCSRF</c> cookie for the request URI from the shared
/// <see cref="CookieContainer"/> and mirrors its value into the header.
/// </summary>
public class CsrfHeaderHandler : DelegatingHandler
{
    private readonly CookieContainer _cookieContainer;

    public CsrfHeaderHandler(CookieContainer cookieContainer)
    {
        _cookieContainer = cookieContainer;
    }

    /// <summary>
    /// Double-submit guard: the server compares this header against the cookie it set.
    /// </summary>
    protected override Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // The header is attached on every request, whatever the method.
        var uri = request.RequestUri;
        if (uri == null)
        {
            return base.SendAsync(request, cancellationToken);
        }

        // GetCookies applies domain, path and Secure matching, so the token is sent only where the
        // cookie itself would be.
        var cookies = _cookieContainer.GetCookies(uri);
        var csrfCookie = cookies.FirstOrDefault(c => c.Name == "__Secure-KCSRF");
        if (csrfCookie is not null)
        {
            var token = csrfCookie.Value;
            if (token is not null)
            {
                // TryAddWithoutValidation leaves the token exactly as stored, without
                // header-format checks.
                request.Headers.TryAddWithoutValidation("X-Zendavia-CSRF-Token", token);
            }
        }

        return base.SendAsync(request, cancellationToken);
    }
}
