// Stands in for the Zendavia backend's public event route: the running event (an enabled desktop
// kollection set whose dates hold now) with its kollections, as the home page's event panel shows it.
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;

namespace ZendaviaApi;

public sealed partial class Seed
{
    public List<SeedKollectionSet> KollectionSets { get; set; } = [];
}

/// <summary>An event seed.json holds: the kollection set and its kollections.</summary>
public sealed class SeedKollectionSet : AdminKollectionSetResponse
{
    public List<SeedKollection> Kollections { get; set; } = [];
}

public static class EventRoutes
{
    /// <summary>The event running now: of the enabled desktop sets with enabled kollections whose
    /// dates hold now, the one that started last.</summary>
    public static AdminKollectionSetResponse? Running(Store store)
    {
        var now = DateTime.UtcNow;
        return store.KollectionSets
            .Where(k => k.Enabled && !k.IsMobile && k.StartDate <= now && now <= k.EndDate && store.SetKollections.GetValueOrDefault(k.Id)?.Any(x => x.Enabled) == true)
            .MaxBy(k => k.StartDate);
    }

    public static void Map(Api api)
    {
        api.V1Public.MapGet("/public/kollection-sets", (Store store) =>
        {
            lock (store.Gate)
                return Running(store) is { } set
                    ? Http.V1(new KollectionSetDto
                    {
                        Id = set.Id, Name = set.Name, BackgroundColorArgb = set.BackgroundColorArgb, UpdatedDate = set.UpdatedDate,
                        Kollections = store.SetKollections[set.Id].Where(k => k.Enabled).OrderBy(k => k.SortOrder).Select(k => GameRoutes.Kollection(store, k)).ToList()
                    })
                    : Http.NotFound("A running event");
        });
    }
}
