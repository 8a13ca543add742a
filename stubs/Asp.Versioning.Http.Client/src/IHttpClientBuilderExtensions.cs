// Stands in for Asp.Versioning.Http.Client (not served by the NuGet mirror): AddApiVersion.
using Asp.Versioning;
using Asp.Versioning.Http;

namespace Microsoft.Extensions.DependencyInjection;

public static class IHttpClientBuilderExtensions
{
	/// <summary>Sends every request of the client with the given API version.</summary>
	public static IHttpClientBuilder AddApiVersion(this IHttpClientBuilder builder, double version) =>
		builder.AddHttpMessageHandler(() => new ApiVersionHandler(new ApiVersion(version)));
}
