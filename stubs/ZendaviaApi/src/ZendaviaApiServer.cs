// Stands in for the Zendavia backend's host: builds the stand-in server (routes, store, seed) so
// that Program and tests start the same thing.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using NodaTime;
using Zendavia.Shared.Contracts.FeatureFlags;
using Zendavia.Shared.Domain.Enums.Commerce;
using Zendavia.Shared.Domain.Enums.Entitlements;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace ZendaviaApi;

/// <summary>The route groups: the app's own root, and per API version the anonymous routes and the
/// routes that need a session.</summary>
public sealed record Api(WebApplication App, RouteGroupBuilder V1Public, RouteGroupBuilder V1Authed, RouteGroupBuilder V2Public, RouteGroupBuilder V2Authed);

public static class ZendaviaApiServer
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    /// <summary>
    /// Builds the server. Arguments: <c>--urls</c> (default <see cref="DefaultUrl"/>), <c>--Seed</c>
    /// (a seed file; default seed.json beside the program) and <c>--TestRoutes true</c> (adds the
    /// /_test routes a test uses to set a subscription or a feature flag; off by default).
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            builder.WebHost.UseUrls(DefaultUrl);
        var seedPath = builder.Configuration["Seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
        builder.Services.AddSingleton(new Store(Seed.Load(seedPath)));

        var app = builder.Build();
        var v1 = app.MapGroup("/api/v1");
        var v2 = app.MapGroup("/api/v2");
        var api = new Api(app, v1, v1.MapGroup("").AddEndpointFilter(Sessions.RequireSession),
            v2, v2.MapGroup("").AddEndpointFilter(Sessions.RequireSession));

        AuthRoutes.Map(api);
        ProfileRoutes.Map(api);
        SocialRoutes.Map(api);
        GameRoutes.Map(api);
        InventoryRoutes.Map(api);
        LibraryRoutes.Map(api);
        KaiRoutes.Map(api);
        ModRoutes.Map(api);
        EventRoutes.Map(api);
        InstallRoutes.Map(api);
        ReleaseRoutes.Map(api);
        AdminRoutes.Map(api);
        if (app.Configuration.GetValue<bool>("TestRoutes"))
            MapTestRoutes(app);
        return app;
    }

    /// <summary>Body of PUT /_test/accounts/{email}/zendavia-plus.</summary>
    public sealed record TestSubscription(SubscriptionStatus Status, BillingPeriod BillingPeriod, LocalDate NextBillingDate,
        long Amount, CurrencyId CurrencyId, string PaymentType, string CardBrand, string CardLast4);

    private static void MapTestRoutes(WebApplication app)
    {
        var test = app.MapGroup("/_test");

        test.MapPut("/accounts/{email}/zendavia-plus", async (string email, HttpContext ctx, Store store) =>
        {
            var body = await Http.Body<TestSubscription>(ctx, ApiJson.V2);
            if (body is null)
                return Http.Error(400, "Validation", "The body is not a subscription.");
            lock (store.Gate)
            {
                if (store.AccountByEmail(email) is not { } account)
                    return Http.NotFound($"Account {email}");
                account.Subscription = new Subscription
                {
                    Status = body.Status, BillingPeriod = body.BillingPeriod, NextBillingDate = body.NextBillingDate.ToDateOnly(),
                    Amount = body.Amount, CurrencyId = body.CurrencyId, PaymentType = body.PaymentType, CardBrand = body.CardBrand, CardLast4 = body.CardLast4
                };
                return Results.NoContent();
            }
        });

        test.MapDelete("/accounts/{email}/zendavia-plus", (string email, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.AccountByEmail(email) is not { } account)
                    return Http.NotFound($"Account {email}");
                account.Subscription = null;
                return Results.NoContent();
            }
        });

        test.MapPut("/feature-flags/{name}", async (string name, HttpContext ctx, Store store) =>
        {
            var body = await Http.Body<SetFeatureFlagRequest>(ctx, ApiJson.V2);
            if (body is null)
                return Http.Error(400, "Validation", "The body is not a flag value.");
            lock (store.Gate)
            {
                if (FeatureFlags.IsEnabled(store, name) is null)
                    return Http.NotFound($"Feature flag {name}");
                store.FeatureFlagOverrides[name] = body.IsEnabled;
                return Results.NoContent();
            }
        });

        test.MapGet("/bug-reports", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.BugReports.ToList());
        });
    }
}
