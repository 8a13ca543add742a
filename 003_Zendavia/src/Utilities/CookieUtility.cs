/*
 * Builds the cookies the web app reads for a signed-in user. One holds a URL-encoded JSON object
 * with the display name and an optional organization id, and the other holds the auth token. Both
 * are secure, HTTP-only and scoped to the host of the web app's base URL, and each is added only
 * when its source value is non-null.
 */
using Zendavia.Clients;
using Zendavia.Events;
using System.Net;
using System.Text;

namespace Zendavia.Utilities;

public static class CookieUtility
{
    public static string BuildUserCookieValue(string displayName, long? organizationId)
    {
        var builder = new StringBuilder("{ \"displayName\": \"" + EscapeJsonString(displayName ?? string.Empty) + "\"");
        if (organizationId.HasValue)
        {
            // The id is written as a JSON string, e.g. { "displayName": "x", "organizationId":
            // "42" }, before the whole object is percent-encoded.
            builder.Append($", \"organizationId\": \"{organizationId}\"");
        }
        builder.Append(" }");
        return Uri.EscapeDataString(builder.ToString());
    }

    private static string EscapeJsonString(string value)
    {
        var sb = new StringBuilder(value.Length);
        foreach (var c in value)
        {
            switch (c)
            {
                case '"':  sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    public static CookieContainer GenerateZendaviaCookies(AuthenticationEventArgs args)
    {
        // Deconstructs the event args into display name, organization id and token, in that order.
        var (displayName, organizationId, token) = args;

        var baseUri             = new Uri(ZendaviaClient.WebAppBaseUrl);
        var gamerCookieContainer = new CookieContainer();

        if (displayName != null)
        {
            gamerCookieContainer.Add(baseUri,
                                     new Cookie
                                     {
                                         Name     = "zendavia-usr",
                                         Value    = BuildUserCookieValue(displayName, organizationId),
                                         Secure   = true,
                                         HttpOnly = true,
                                         Domain   = baseUri.Host
                                     });
        }

        if (token != null)
        {
            gamerCookieContainer.Add(baseUri,
                                     new Cookie
                                     {
                                         Name     = "zendavia-auth",
                                         Value    = token,
                                         Secure   = true,
                                         HttpOnly = true,
                                         Domain   = baseUri.Host
                                     });
        }

        return gamerCookieContainer;
    }
}
