// Stands in for the Zendavia backend's mod routes: a mod-capable game's latest and most downloaded
// mods, and one mod's page, from the mods seed.json holds for the game.
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;

namespace ZendaviaApi;

public static class ModRoutes
{
    /// <summary>How many mods each of the details page's lists holds.</summary>
    private const int ListLength = 6;

    private static GameModSummaryDto Summary(GameModDetailsDto m) => new()
    {
        Id = m.Id, IconUrl = m.IconUrl, Name = m.Name, WebsiteUrl = m.WebsiteUrl, LatestVersion = m.LatestVersion,
        Author = string.Join(", ", m.Authors.Select(a => a.Name)), TotalDownloads = m.TotalDownloads, InstallInfo = m.InstallInfo
    };

    public static void Map(Api api)
    {
        var g = api.V1Authed;

        // A game without mod support has none.
        g.MapGet("/games/{id:long}/details/mods", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Game(id) is not { } game)
                    return Http.NotFound($"Game {id}");
                var mods = game.ModSupport ? game.Mods : [];
                return Http.V1(new GameDetailsModsDto
                {
                    LatestMods = mods.OrderByDescending(m => m.DateReleased).Take(ListLength).Select(Summary).ToList(),
                    PopularMods = mods.OrderByDescending(m => m.TotalDownloads).Take(ListLength).Select(Summary).ToList()
                });
            }
        });

        g.MapGet("/games/{id:long}/mods/{modId:long}", (long id, long modId, Store store) =>
        {
            lock (store.Gate)
                return store.Game(id) is { ModSupport: true } game && game.Mods.FirstOrDefault(m => m.Id == modId) is { } mod
                    ? Http.V1(mod)
                    : Http.NotFound($"Mod {modId} of game {id}");
        });
    }
}
