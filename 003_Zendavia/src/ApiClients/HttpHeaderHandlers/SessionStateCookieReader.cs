using System.Net;
using Zendavia.Services.Auth;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

/// <summary>
/// Parser for the <c>__Secure-KSST</c> Set-Cookie value, separated from the HTTP plumbing.
/// The cookie value is decoded by <see cref="ClientSessionState.Decode"/>.
/// </summary>
public static class SessionStateCookieReader
{
    private const string SetCookieHeader = "Set-Cookie";

    public static bool TryRead(HttpResponseMessage response, out ClientSessionState? state)
    {
        state = null;
        if (!response.Headers.NonValidated.TryGetValues(SetCookieHeader, out var rawCookies))
        {
            return false;
        }

        // When several KSST cookies appear, the last one wins.
        string? decoded = null;
        foreach (var raw in rawCookies)
        {
            if (TryReadCookieValue(raw, "__Secure-KSST", out var v))
            {
                decoded = v;
            }
        }

        // An empty value, such as a cookie being deleted, yields no state.
        if (string.IsNullOrEmpty(decoded))
        {
            return false;
        }

        var parsed = ClientSessionState.Decode(decoded);
        if (parsed is null)
        {
            return false;
        }

        state = parsed;
        return true;
    }

    /// <summary>
    /// Cheap Set-Cookie value extractor: split on first <c>=</c>, take everything up to the
    /// next <c>;</c> as the value.
    /// </summary>
    private static bool TryReadCookieValue(string setCookie, string name, out string value)
    {
        value = string.Empty;
        // Only the first "=" splits the name from the value, so values may contain "=", e.g.
        // "__Secure-KSST=a=b; Path=/" gives "a=b".
        var eq = setCookie.IndexOf('=');
        if (eq < 0)
        {
            return false;
        }

        var key = setCookie.AsSpan(0, eq).Trim();
        if (!key.Equals(name.AsSpan(), StringComparison.Ordinal))
        {
            return false;
        }

        // The search starts at "=", so attributes after the first ";" are dropped; the value
        // itself is not trimmed.
        var semi = setCookie.IndexOf(';', eq);
        value = semi >= 0
            ? setCookie.Substring(eq + 1, semi - eq - 1)
            : setCookie.Substring(eq + 1);
        return true;
    }
}
