/*
 * Wires up the app's HTTP clients for dependency injection: Refit clients for the v1 and v2 APIs,
 * a named client for WebView proxy requests, and the shared pieces they use.
 * AddApiClientInfrastructure must run first, because every pipeline resolves its handlers and the
 * CookieContainer by type when a client is built. Every client's primary SocketsHttpHandler uses
 * the one CookieContainer, so a cookie set by any response is sent by the others. Handlers run in
 * the order added, first outermost, and the resilience handler, added last, sits next to the
 * socket handler.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using Asp.Versioning;
using Zendavia.ApiClients;
using Zendavia.ApiClients.HttpHeaderHandlers;
using Zendavia.ApiClients.V2;
using Zendavia.Clients;
using Zendavia.Converters;
using NodaTime;
using NodaTime.Serialization.SystemTextJson;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http.Resilience;
using Refit;
using IAccountSkinsApiClient = Zendavia.ApiClients.IAccountSkinsApiClient;
using IAuthApiClient = Zendavia.ApiClients.IAuthApiClient;
using INotificationsApiClient = Zendavia.ApiClients.INotificationsApiClient;

namespace Zendavia.Extensions;

public static class ApiClientServiceCollectionExtensions
{
	/// <summary>
	/// Registers all infrastructure required for API client cookie handling,
	/// CSRF protection, and request per-attempt header injection.
	/// Must be called before <see cref="AddApiClients"/>.
	/// </summary>
	public static IServiceCollection AddApiClientInfrastructure(
		this IServiceCollection services)
	{
		// One container per process.
		services.AddSingleton<CookieContainer>();

		// Delegating handlers are registered transient so the client factory can give each
		// pipeline its own instance; a handler type missing here makes resolving any client that
		// adds it throw.
		services.AddTransient<TracingHandler>();
		services.AddTransient<CsrfHeaderHandler>();
		services.AddTransient<AnalyticsHeaderHandler>();
		services.AddTransient<InfoHeaderHandler>();
		services.AddTransient<RequestLoggingHandler>();
		services.AddTransient<ResponseLoggingHandler>();

		services.AddTransient<SessionStateHandler>();
		// A single gate instance is shared by every pipeline, unlike the transient handlers around
		// it.
		services.AddSingleton<SessionRotationGate>();

		services.AddTransient<UnsafeMethodReplayHandler>();

		return services;
	}
	
	/// <summary>
	/// Registers the named HttpClient used for WebView proxy requests.
	/// </summary>
	public static IServiceCollection AddZendaviaWebViewProxyClient(
		this IServiceCollection services)
	{
		services
			.AddHttpClient("WebViewProxy")
			.ConfigurePrimaryHttpMessageHandler(sp =>
			{
				// Redirect responses come back to the caller instead of being followed, and bodies
				// are not decompressed. This client has no replay or resilience handlers.
				return new SocketsHttpHandler
				{
					// Shared container so WebView proxy requests send the
					// current session cookie.
					UseCookies = true,
					CookieContainer = sp.GetRequiredService<CookieContainer>(),
					AllowAutoRedirect = false,
					AutomaticDecompression = DecompressionMethods.None,
					ConnectTimeout = TimeSpan.FromSeconds(10)
				};
			})
			.AddHttpMessageHandler<SessionStateHandler>()
			.AddHttpMessageHandler<TracingHandler>()
			.AddHttpMessageHandler<AnalyticsHeaderHandler>()
			.AddHttpMessageHandler<InfoHeaderHandler>()
			.AddHttpMessageHandler<CsrfHeaderHandler>();

		return services;
	}

	// Shared Refit content serialization for the v1 clients.
	private static readonly RefitSettings DefaultRefitSettings = new RefitSettings
	{
		ContentSerializer = new SystemTextJsonContentSerializer(new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			WriteIndented = true,
			Converters =
			{
				new UtcToLocalDateTimeConverter()
			}
		})
	};

	// Refit content serialization for the v2 clients: enums as names and
	// NodaTime types.
	private static readonly RefitSettings V2RefitSettings = new RefitSettings
	{
		ContentSerializer = new SystemTextJsonContentSerializer(new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			WriteIndented = true,
			Converters =
			{
				new UtcToLocalDateTimeConverter(),
				new JsonStringEnumConverter()
			}
		}.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb))
	};

	/// <summary>
	/// Registers the v1 Refit API clients and the analytics client with
	/// their cookie-enabled handler pipelines.
	/// 
	/// Must be called after <see cref="AddApiClientInfrastructure"/>.
	/// </summary>
	public static IServiceCollection AddApiClients(
		this IServiceCollection services)
	{
		// v1 auth surface.
		services.AddRefitClient<IAuthApiClient>()
			.ConfigureHttpClient(c => c.BaseAddress = new Uri(ZendaviaClient.BaseAddress))
			.ConfigureCookieHandler()
			.AddHttpMessageHandler<SessionStateHandler>()
			.AddHttpMessageHandler<TracingHandler>();

		// Each of these gets the full v1 pipeline from AddV1ApiClient. The auth client above uses
		// Refit's default serializer settings and has no CSRF, replay or retry handling.
		AddV1ApiClient<IGameApiClient>(services);
		AddV1ApiClient<IAccountsApiClient>(services);
		AddV1ApiClient<IAccountSkinsApiClient>(services);
		AddV1ApiClient<IAiConversationApiClient>(services);
		AddV1ApiClient<IBugReportsApiClient>(services);
		AddV1ApiClient<IEntitlementsApiClient>(services);
		AddV1ApiClient<IUsersApiClient>(services);
		AddV1ApiClient<IStoreApiClient>(services);
		AddV1ApiClient<IOrganizationsApiClient>(services);
		AddV1ApiClient<ILibraryApiClient>(services);
		AddV1ApiClient<IInvoiceApiClient>(services);
		AddV1ApiClient<IPublicApiClient>(services);
		AddV1ApiClient<INotificationsApiClient>(services);
		AddV1ApiClient<IAdminApiClient>(services);

		// This matches AddV1ApiClient except that InfoHeaderHandler runs before
		// AnalyticsHeaderHandler and an API version 2.0 step is added before resilience.
		services.AddRefitClient<IAnalyticsApiClient>(DefaultRefitSettings)
			.ConfigureHttpClient(c => c.BaseAddress = new Uri(ZendaviaClient.BaseAddress))
			.ConfigureCookieHandler()
			.AddHttpMessageHandler<SessionStateHandler>()
			.AddHttpMessageHandler<UnsafeMethodReplayHandler>()
			.AddHttpMessageHandler<TracingHandler>()
			.AddHttpMessageHandler<InfoHeaderHandler>()
			.AddHttpMessageHandler<AnalyticsHeaderHandler>()
			.AddHttpMessageHandler<CsrfHeaderHandler>()
			.AddApiVersion(2.0)
			.AddApiClientResilience();

		return services;
	}

	/// <summary>
	/// Registers every v2 Refit client against the backend base address.
	/// Must be called after <see cref="AddApiClientInfrastructure"/>.
	/// </summary>
	public static IServiceCollection AddV2ApiClients(
		this IServiceCollection services)
	{
		// V2 clients target BackendBaseAddress and use V2RefitSettings, so enums travel as names
		// and NodaTime types serialize.
		AddV2ApiClient<IAdminFeatureFlagsClient>(services);
		AddV2ApiClient<IProfilesApiClient>(services);
		AddV2ApiClient<IRelationshipsApiClient>(services);
		AddV2ApiClient<Zendavia.ApiClients.V2.INotificationsApiClient>(services);
		AddV2ApiClient<IZendaviaPlusClient>(services);
		AddV2ApiClient<IFeatureFlagsClient>(services);
		AddV2ApiClient<IOnboardingClient>(services);

		// The v2 auth client keeps CSRF but has no replay, analytics, info or resilience handlers,
		// so a failed auth call is not retried.
		services.AddRefitClient<Zendavia.ApiClients.V2.IAuthApiClient>(V2RefitSettings)
			.ConfigureHttpClient(c => c.BaseAddress = new Uri(ZendaviaClient.BackendBaseAddress))
			.ConfigureCookieHandler()
			.AddHttpMessageHandler<SessionStateHandler>()
			.AddHttpMessageHandler<TracingHandler>()
			.AddHttpMessageHandler<CsrfHeaderHandler>();

		return services;
	}

	/// <summary>
	/// SessionStateHandler is outermost and CsrfHeaderHandler is last before resilience, so every
	/// header handler runs once per call, not per retry.
	/// </summary>
	private static IHttpClientBuilder AddV1ApiClient<T>(
		this IServiceCollection services)
		where T : class
	{
		return services.AddRefitClient<T>(DefaultRefitSettings)
			.ConfigureHttpClient(c => c.BaseAddress = new Uri(ZendaviaClient.BaseAddress))
			.ConfigureCookieHandler()
			.AddHttpMessageHandler<SessionStateHandler>()
			.AddHttpMessageHandler<UnsafeMethodReplayHandler>()
			.AddHttpMessageHandler<TracingHandler>()
			.AddHttpMessageHandler<AnalyticsHeaderHandler>()
			.AddHttpMessageHandler<InfoHeaderHandler>()
			.AddHttpMessageHandler<CsrfHeaderHandler>()
			.AddApiClientResilience();
	}

	/// <summary>
	/// This is identical to AddV1ApiClient apart from the serializer settings and the backend base
	/// address.
	/// </summary>
	private static IHttpClientBuilder AddV2ApiClient<T>(
		this IServiceCollection services)
		where T : class
	{
		return services.AddRefitClient<T>(V2RefitSettings)
			.ConfigureHttpClient(c => c.BaseAddress = new Uri(ZendaviaClient.BackendBaseAddress))
			.ConfigureCookieHandler()
			.AddHttpMessageHandler<SessionStateHandler>()
			.AddHttpMessageHandler<UnsafeMethodReplayHandler>()
			.AddHttpMessageHandler<TracingHandler>()
			.AddHttpMessageHandler<AnalyticsHeaderHandler>()
			.AddHttpMessageHandler<InfoHeaderHandler>()
			.AddHttpMessageHandler<CsrfHeaderHandler>()
			.AddApiClientResilience();
	}
	
	/// <summary>
	/// Replaces the primary handler so the client reads and stores cookies in the singleton
	/// container, which lets a session cookie set via one client reach the others. Connections not
	/// made within 10 seconds fail.
	/// </summary>
	private static IHttpClientBuilder ConfigureCookieHandler(
		this IHttpClientBuilder builder )
	{
		return builder.ConfigurePrimaryHttpMessageHandler(sp =>
		{
			return new SocketsHttpHandler
			{
				// Shared container so auth/session traffic sends the
				// current session cookie.
				UseCookies = true,
				CookieContainer = sp.GetRequiredService<CookieContainer>(),
				ConnectTimeout = TimeSpan.FromSeconds(10)
			};
		});
	}
	
	private static IHttpClientBuilder AddApiClientResilience( this IHttpClientBuilder builder )
	{
		builder.AddStandardResilienceHandler(options =>
		{
			// Three retries after the first send means up to four attempts. The standard handler's
			// default exponential backoff from a 1 s base gives waits of roughly 1, 2 and 4 s,
			// varied by jitter.
			options.Retry.MaxRetryAttempts = 3;
			options.Retry.Delay = TimeSpan.FromSeconds(1);
			options.Retry.UseJitter = true;

			// SamplingDuration must be at least twice AttemptTimeout (60 s against 30 s) or the
			// standard options fail validation. The breaker only acts once 5 requests fall in the
			// window, and it then stays open for 15 s.
			options.CircuitBreaker.SamplingDuration = TimeSpan.FromSeconds(60);
			options.CircuitBreaker.MinimumThroughput = 5;
			options.CircuitBreaker.BreakDuration = TimeSpan.FromSeconds(15);

			options.AttemptTimeout.Timeout = TimeSpan.FromSeconds(30);
			// The 2-minute total covers all attempts and waits: four 30 s attempts plus about 7 s
			// of delay exceed it, so a slow last attempt can be cut short.
			options.TotalRequestTimeout.Timeout = TimeSpan.FromMinutes(2);
		});
		
		return builder;
	}
}
