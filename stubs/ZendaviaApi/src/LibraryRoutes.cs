// Stands in for the Zendavia backend's v1 library-side routes: the profile's own library (inventory)
// and its suggested filters, the streamable games, saved game filters, the gamer role's name and biography, play history
// ("continue exploring"), suggestions, other profiles' games and the game subscription services an
// account has.
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts.Profiles;
using Zendavia.Shared.Dtos.v1.SuperDevelopers;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class LibraryRoutes
{
    private static Profile? Me(Store store, HttpContext ctx) =>
        ctx.Current().ProfileId is { } id ? store.ProfileById(id) : null;

    private static IResult NoProfile() => Http.Error(409, "ProfileRequired", "Select a profile first.");

    private static ParentalRatingDto? Rating(SeedGame g) =>
        g.Rating is { } r ? new ParentalRatingDto { Id = r.Id, RatingBody = r.RatingBody, RatingName = r.RatingName } : null;

    /// <summary>Games the profile holds an entitlement for.</summary>
    private static IEnumerable<SeedGame> Owned(Store store, Guid profileId) =>
        store.Entitlements.Where(e => e.ProfileId == profileId).Select(e => e.ItemId).Distinct().Select(store.Game).OfType<SeedGame>();

    /// <summary>A profile's games are shown to the profile itself, its account and its friends.</summary>
    private static bool MaySee(Store store, Profile me, Profile target) =>
        target.AccountId == me.AccountId || store.StatusFor(me.Id, target.Id) == Zendavia.Shared.Domain.Enums.UserRelationshipRelativeStatus.AcceptedFriendRequest;

    /// <summary>
    /// A game as the profile's library shows it: every platform of the game as a source, playable
    /// where the profile holds an entitlement on it, and the profile's own marks.
    /// </summary>
    private static EntitlementGameDto Inventory(Store store, SeedGame x, Profile me)
    {
        var marks = me.Games.TryGetValue(x.Id, out var m) ? m : new GameMarks();
        var sources = x.Platforms.Select(p =>
        {
            var sourceId = ProductSourceTypes.InternalNameToId(p.InternalName);
            return new InventoryGameSourceDto
            {
                ProductId = x.Id, InternalName = p.InternalName, DisplayName = ProductSourceTypes.IdToDisplayName(sourceId),
                ReleaseDateUtc = x.ReleaseDate, ExternalId = p.ExternalId, StorePageUrl = p.StorePageUrl ?? string.Empty,
                Playable = store.Entitlements.Any(e => e.ProfileId == me.Id && e.ItemId == x.Id && e.ProductSourceId == sourceId),
                BuildId = sourceId == ProductSourceTypes.ZendaviaId ? InstallRoutes.Newest(store, x.Id)?.Id : null
            };
        }).ToList();
        return new EntitlementGameDto
        {
            Id = x.Id, Name = x.Name, OrganizationId = x.OrganizationId, Cover = x.Cover, BackgroundTitleCard = x.BackgroundTitleCard, Rating = Rating(x),
            Hidden = marks.Hidden, Favorite = marks.Favorite, HasMods = marks.HasMods,
            LastPlayedDate = me.History.Where(h => h.ProductId == x.Id).Select(h => (DateTime?)h.At).Max(),
            Genres = x.GenreIds.Select(id => store.Seed.Genres.FirstOrDefault(n => n.Id == id)).OfType<SeedNamed>()
                .Select(n => new GamingGenreDto { Id = n.Id, Name = n.Name, Power = n.Power }).ToList(),
            Sources = sources,
            Owned = sources.Any(s => s.Playable),
            DefaultSource = sources.FirstOrDefault(s => s.InternalName == marks.DefaultLauncher)
        };
    }

    /// <summary>The filters the admin console suggests for a filter type, or null while it suggests none.</summary>
    private static List<AccountGameFilterDto>? AdminSuggested(Store store, string filterType)
    {
        var filters = store.AdminGameFilters.Where(f => f.FilterType == filterType).OrderBy(f => f.Id).Select(f => new AccountGameFilterDto
        {
            Id = f.Id, Name = f.Name, FilterType = f.FilterType, SourceFilter = f.SourceFilter, FeaturedFilter = f.FeaturedFilter,
            Hidden = f.Hidden, Favorite = f.Favorite, Installed = f.Installed, Genres = f.Genres
        }).ToList();
        return filters.Count > 0 ? filters : null;
    }

    public static void Map(Api api)
    {
        var g = api.V1Authed;

        // The profile's library: the games it holds an entitlement for, by name. Hidden games are
        // left out unless includeHidden; hidden=true lists only hidden ones.
        g.MapGet("/games/inventory", (HttpContext ctx, Store store) =>
        {
            var hidden = Http.Bool(ctx, "hidden");
            var includeHidden = Http.Bool(ctx, "includeHidden") ?? false;
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                var games = Owned(store, me.Id).OrderBy(x => x.Name).Select(x => Inventory(store, x, me))
                    .Where(x => hidden is { } h ? x.Hidden == h : includeHidden || !x.Hidden);
                return Http.V1(Http.Paginate(games, Http.Page(ctx)));
            }
        });

        g.MapGet("/games/inventory/{id:long}", (long id, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return Owned(store, me.Id).FirstOrDefault(x => x.Id == id) is { } game
                    ? Http.V1(Inventory(store, game, me))
                    : Http.NotFound($"Game {id} in the library");
            }
        });

        // Streamable games: catalogue games with a cloud-streaming source (GeForce NOW, Xbox Cloud), by
        // name, with the profile's marks; hidden ones are left out.
        g.MapGet("/games/streamable", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                var games = store.Seed.Games
                    .Where(x => x.Platforms.Any(p => p.InternalName is ProductSourceTypes.GeForceNOW or ProductSourceTypes.XboxCloud))
                    .OrderBy(x => x.Name).Select(x => Inventory(store, x, me)).Where(x => !x.Hidden)
                    .Select(x => new StreamableGameDto
                    {
                        Id = x.Id, Name = x.Name, Favorite = x.Favorite, Hidden = x.Hidden, Cover = x.Cover, BackgroundTitleCard = x.BackgroundTitleCard,
                        Genres = x.Genres, Sources = x.Sources, Rating = x.Rating, DefaultSource = x.DefaultSource
                    });
                return Http.V1(Http.Paginate(games, Http.Page(ctx)));
            }
        });

        // Suggested library filters: the admin console's for the type; while it has none, one per
        // genre of the profile's own games, strongest genre first.
        g.MapGet("/games/suggested-filters", (HttpContext ctx, Store store) =>
        {
            var filterType = Http.Str(ctx, "filterType") ?? "Library";
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (AdminSuggested(store, filterType) is { } suggested)
                    return Http.V1(suggested);
                var genreIds = Owned(store, me.Id).SelectMany(x => x.GenreIds).ToHashSet();
                return Http.V1(store.Seed.Genres.Where(x => genreIds.Contains(x.Id)).OrderByDescending(x => x.Power).Select(x => new AccountGameFilterDto
                {
                    Id = x.Id, Name = x.Name, FilterType = filterType, Genres = [x.Id]
                }).ToList());
            }
        });

        g.MapGet("/account-game-filters", (HttpContext ctx, Store store) =>
        {
            var filterType = Http.Str(ctx, "filterType");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return Http.V1(me.Filters.Values.Where(f => filterType is null || f.FilterType == filterType).OrderBy(f => f.Id).ToList());
            }
        });

        // Id 0 saves a new filter; another id replaces that saved filter.
        g.MapPost("/account-game-filters", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<AccountGameFilterDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.FilterType))
                return Http.Error(400, SolrelioErrorCode.Validation, "A filter needs a filter type.");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (dto.Id == 0)
                    dto.Id = store.NextId();
                else if (!me.Filters.ContainsKey(dto.Id))
                    return Http.NotFound($"Filter {dto.Id}");
                me.Filters[dto.Id] = dto;
                return Http.V1(dto);
            }
        });

        g.MapDelete("/account-game-filters/{id:long}", (long id, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return me.Filters.Remove(id) ? Results.NoContent() : Http.NotFound($"Filter {id}");
            }
        });

        // Suggested store filters: the admin console's for the type; while it has none, one per catalogue genre.
        api.V1Public.MapGet("/public/store/games/suggested-filters", (HttpContext ctx, Store store) =>
        {
            var filterType = Http.Str(ctx, "filterType") ?? "Store";
            lock (store.Gate)
                if (AdminSuggested(store, filterType) is { } suggested)
                    return Http.V1(suggested);
            return Http.V1(store.Seed.Genres.OrderByDescending(x => x.Power).Select(x => new AccountGameFilterDto
            {
                Id = x.Id, Name = x.Name, FilterType = filterType, Genres = [x.Id]
            }).ToList());
        });

        // The gamer role's name and biography are the primary profile's.
        g.MapPut("/account-roles", async (HttpContext ctx, Store store) =>
        {
            if ((Http.Enum<Role>(Http.Str(ctx, "Role")) ?? Role.Gamer) != Role.Gamer)
                return Http.Error(403, SolrelioErrorCode.InvalidUserAction, "This account has only a gamer role.");
            var dto = await Http.Body<UpdateAccountRoleDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.DisplayName))
                return Http.Error(400, SolrelioErrorCode.Validation, "A display name is required.");
            lock (store.Gate)
            {
                var account = store.AccountOf(ctx.Current());
                var primary = store.PrimaryProfile(account);
                primary.DisplayName = dto.DisplayName.Trim();
                primary.Biography = dto.Biography;
                return Http.V1(new AccountRoleDto
                {
                    Id = account.RoleId, DisplayName = primary.DisplayName, Role = Role.Gamer, Biography = primary.Biography,
                    FallbackColorIndex = primary.FallbackColorIndex, SolrelioSkinId = account.SolrelioSkinId,
                    CreatedDate = primary.CreatedAt.UtcDateTime, UpdatedDate = DateTime.UtcNow
                });
            }
        });

        // Records what the profile did with a game (?action=...).
        g.MapPost("/games/{productId:long}/history", (long productId, HttpContext ctx, Store store) =>
        {
            var action = Http.Str(ctx, "action");
            if (action is null)
                return Http.Error(400, SolrelioErrorCode.Validation, "An action is required.");
            lock (store.Gate)
            {
                if (store.Game(productId) is null)
                    return Http.NotFound($"Game {productId}");
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                var entry = new GameHistory { Id = store.NextId(), ProductId = productId, ActionType = action, At = DateTime.UtcNow };
                me.History.Add(entry);
                return Http.V1(new { entry.Id, entry.ProductId, entry.ActionType });
            }
        });

        g.MapDelete("/games/{productId:long}/history", (long productId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return me.History.RemoveAll(h => h.ProductId == productId) > 0 ? Results.NoContent() : Http.NotFound($"History of game {productId}");
            }
        });

        // "Continue exploring": each game the profile has history with, latest action first.
        g.MapGet("/games/recent/history", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return Http.V1(me.History.GroupBy(h => h.ProductId).Select(h => h.MaxBy(x => x.At)!).OrderByDescending(h => h.At)
                    .Select(h => (h, game: store.Game(h.ProductId)))
                    .Where(x => x.game is not null)
                    .Select(x => new AccountProductHistoryGameDto
                    {
                        Id = x.game!.Id, Name = x.game.Name, ActionType = x.h.ActionType, Cover = x.game.Cover,
                        BackgroundTitleCard = x.game.BackgroundTitleCard, Rating = Rating(x.game)
                    }).ToList());
            }
        });

        // Suggestions: games the profile neither holds nor hid, the admin console's suggested games
        // in their order; while it suggests none, those sharing most genres with its own and
        // favourite games first.
        g.MapGet("/games/suggested", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                var account = store.AccountOf(ctx.Current());
                var owned = Owned(store, me.Id).Select(x => x.Id).ToHashSet();
                var liked = store.Seed.Games.Where(x => owned.Contains(x.Id) || (me.Games.TryGetValue(x.Id, out var m) && m.Favorite))
                    .SelectMany(x => x.GenreIds).ToHashSet();
                var ranked = store.SuggestedGames.Count > 0
                    ? store.SuggestedGames.OrderBy(x => x.SortOrder).Select(x => store.Game(x.ProductId)).OfType<SeedGame>()
                    : store.Seed.Games.OrderByDescending(x => x.GenreIds.Count(liked.Contains)).ThenBy(x => x.Name);
                var suggestions = ranked
                    .Where(x => !owned.Contains(x.Id) && !(me.Games.TryGetValue(x.Id, out var m) && m.Hidden))
                    .Select((x, i) => new
                    {
                        GameId = x.Id,
                        CountryId = account.CountryId,
                        SortOrder = i + 1,
                        OrganizationName = store.Seed.Organizations.FirstOrDefault(o => o.Id == x.OrganizationId)?.Name ?? string.Empty,
                        Game = GameRoutes.Summary(store, x, me),
                        Sources = x.Platforms.Select(p => new InventoryGameSourceDto
                        {
                            ProductId = x.Id, InternalName = p.InternalName, ExternalId = p.ExternalId,
                            DisplayName = ProductSourceTypes.IdToDisplayName(ProductSourceTypes.InternalNameToId(p.InternalName)),
                            StorePageUrl = p.StorePageUrl ?? string.Empty
                        }).ToList(),
                        IsActive = true
                    });
                return Http.V1(Http.Paginate(suggestions, Http.Page(ctx)));
            }
        });

        g.MapGet("/profiles/by-profile-id/{targetProfileId:guid}/games", (Guid targetProfileId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (store.ProfileById(targetProfileId) is not { } target)
                    return Http.NotFound("Profile");
                if (!MaySee(store, me, target))
                    return Http.Error(403, "LibraryHidden", "Only friends see this library.");
                var games = Owned(store, target.Id).OrderBy(x => x.Name)
                    .Select(x => new ProfileGameDto { Id = x.Id, Name = x.Name, Icon = x.Icon, Cover = x.Cover, Rating = Rating(x) });
                return Http.V1(Http.Paginate(games, Http.Page(ctx)));
            }
        });

        // Game counts; null for a profile whose library the caller may not see.
        g.MapPost("/profiles/by-profile-id/games-counts", async (HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<ProfileGamesCountsRequestDto>(ctx, ApiJson.V1);
            if (request is null)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of profile ids.");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return Http.V1(request.ProfileIds.Distinct().Select(store.ProfileById).OfType<Profile>().Select(p => new ProfileGamesCountDto
                {
                    ProfileId = p.Id,
                    GamesCount = MaySee(store, me, p) ? Owned(store, p.Id).Count() : null
                }).ToList());
            }
        });

        // The organization's game the profile launched last (none: no content).
        g.MapGet("/games/recent/{organizationId:long}", (long organizationId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Seed.Organizations.All(o => o.Id != organizationId))
                    return Http.NotFound($"Organization {organizationId}");
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return me.History.Where(h => h.ActionType == "launched").OrderByDescending(h => h.At).Select(h => store.Game(h.ProductId))
                    .FirstOrDefault(x => x?.OrganizationId == organizationId) is { } game
                    ? Http.V1(Inventory(store, game, me))
                    : Results.NoContent();
            }
        });

        g.MapGet("/game-subscription-services", (Store store) =>
            Http.V1(store.Seed.GameSubscriptionServices.Select(s =>
            {
                var sourceId = ProductSourceTypes.InternalNameToId(s.ProductSource);
                return new GameSubscriptionServiceInfoDto
                {
                    Id = s.Id, DisplayName = s.DisplayName, InternalName = s.InternalName,
                    ProductSourceId = sourceId, ProductSourceDisplayName = ProductSourceTypes.IdToDisplayName(sourceId)
                };
            }).ToList()));

        g.MapGet("/game-subscription-services/active-subscriptions", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.AccountOf(ctx.Current()).GameSubscriptionServices.Order()
                    .Select(id => new AccountGameSubscriptionServiceDto { GameSubscriptionServiceSourceId = id, IsActive = true }).ToList());
        });

        g.MapPut("/game-subscription-services/{id:long}", (long id, HttpContext ctx, Store store) =>
            SetSubscriptionService(id, ctx, store, active: true));

        g.MapDelete("/game-subscription-services/{id:long}", (long id, HttpContext ctx, Store store) =>
            SetSubscriptionService(id, ctx, store, active: false));
    }

    private static IResult SetSubscriptionService(long id, HttpContext ctx, Store store, bool active)
    {
        lock (store.Gate)
        {
            if (store.Seed.GameSubscriptionServices.All(s => s.Id != id))
                return Http.NotFound($"Game subscription service {id}");
            var services = store.AccountOf(ctx.Current()).GameSubscriptionServices;
            if (active)
                services.Add(id);
            else
                services.Remove(id);
            return Results.NoContent();
        }
    }
}
