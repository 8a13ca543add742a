// Stands in for Asp.Versioning.Http.Client (not served by the NuGet mirror): the handler that
// states the API version of each request in its query string.
using System.Globalization;

namespace Asp.Versioning.Http;

/// <summary>
/// Adds <c>api-version=&lt;version&gt;</c> to a request whose query doesn't name a version yet.
/// </summary>
public sealed class ApiVersionHandler(ApiVersion apiVersion) : DelegatingHandler
{
	const string ParameterName = "api-version";

	protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
	{
		if (request.RequestUri is { } uri)
		{
			var query = uri.IsAbsoluteUri ? uri.Query : "";
			if (!query.Contains(ParameterName + "=", StringComparison.OrdinalIgnoreCase))
			{
				var builder = new UriBuilder(uri);
				var version = Uri.EscapeDataString(apiVersion.ToString(null, CultureInfo.InvariantCulture));
				builder.Query = (query.Length > 1 ? query[1..] + "&" : "") + $"{ParameterName}={version}";
				request.RequestUri = builder.Uri;
			}
		}
		return base.SendAsync(request, cancellationToken);
	}
}
