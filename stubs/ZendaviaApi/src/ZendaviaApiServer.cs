// Stands in for the Zendavia backend's host: builds the stand-in server (routes, store, seed) so
// that Program and tests start the same thing.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ZendaviaApi;

/// <summary>The route groups: the app's own root, and per API version the anonymous routes and the
/// routes that need a session.</summary>
public sealed record Api(WebApplication App, RouteGroupBuilder V1Public, RouteGroupBuilder V1Authed, RouteGroupBuilder V2Public, RouteGroupBuilder V2Authed);

public static class ZendaviaApiServer
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    /// <summary>
    /// Builds the server. Arguments: <c>--urls</c> (default <see cref="DefaultUrl"/>) and <c>--Seed</c>
    /// (a seed file; default seed.json beside the program).
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            builder.WebHost.UseUrls(DefaultUrl);
        builder.Services.AddSingleton(new Store(Seed.Load(SeedPath(builder.Configuration))));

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
        return app;
    }

    /// <summary>The seed file: <c>--Seed</c>, else seed.json beside the program.</summary>
    public static string SeedPath(IConfiguration configuration) =>
        configuration["Seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
}
