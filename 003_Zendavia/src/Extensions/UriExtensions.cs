/*
 * Tests whether the lowercased URI text starts with the web app base URL.
 */
using Zendavia.Clients;

namespace Zendavia.Extensions;

public static class UriExtensions
{
	public static bool IsZendaviaUri(this Uri uri)
		=> uri.OriginalString.ToLower().StartsWith(ZendaviaClient.WebAppBaseUrl);
}
