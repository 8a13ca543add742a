// Stands in for the Zendavia backend's v1 entitlement, skin, bug report and analytics routes.
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class InventoryRoutes
{
    private static Profile? Me(Store store, HttpContext ctx) =>
        ctx.Current().ProfileId is { } id ? store.ProfileById(id) : null;

    private static EntitlementDto Dto(EntitlementRecord e) => new()
    {
        Id = e.Id, ItemType = e.ItemType, ItemId = e.ItemId, ProductSourceId = e.ProductSourceId, Amount = e.Amount,
        ExpiryDate = e.ExpiryDate, ExternalId = e.ExternalId, RecordStatus = RecordStatus.Active,
        CreatedDate = e.CreatedDate, UpdatedDate = e.UpdatedDate
    };

    private static AccountSolrelioSkinDto Skin(SeedSkin s, Account account) => new()
    {
        Id = s.Id, Name = s.Name, Description = s.Description, StartDate = s.StartDate, EndDate = s.EndDate,
        Owned = account.Skins.ContainsKey(s.Id),
        ClaimedAt = account.Skins.TryGetValue(s.Id, out var at) ? at : null
    };

    public static void Map(Api api)
    {
        var g = api.V1Authed;

        // The caller's profile's entitlements, in the shape of the app's local Entitlement model.
        g.MapGet("/entitlements", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var me = Me(store, ctx);
                return Http.V1(store.Entitlements.Where(e => e.ProfileId == me?.Id).Select(e => new
                {
                    Id = e.Key, e.AccountId, e.ProfileId, e.ItemType, e.ItemId, e.ProductSourceId, e.Amount,
                    e.ExternalId, e.ExpiryDate, e.CreatedDate, e.UpdatedDate
                }).ToList());
            }
        });

        // Gamer-created entitlements: only from the sources ProductSourceTypes allows, and only for
        // a catalogue game on that source. An entitlement the profile already holds is returned as is.
        g.MapPost("/entitlements", async (HttpContext ctx, Store store) =>
        {
            var dtos = await Http.Body<List<CreateEntitlementDto>>(ctx, ApiJson.V1);
            if (dtos is null)
                return Http.Error(400, SolrelioErrorCode.InvalidSerialization, "The body is not a list of entitlements.");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return Http.Error(409, "ProfileRequired", "Select a profile first.");
                var created = new List<EntitlementDto>();
                foreach (var dto in dtos)
                {
                    if (!ProductSourceTypes.AllowGamerEntitlementCreation.Contains(dto.ProductSourceId))
                        return Http.Error(400, SolrelioErrorCode.InvalidProduct, $"Entitlements from source {dto.ProductSourceId} can't be created by gamers.");
                    var internalName = ProductSourceTypes.IdToInternalName(dto.ProductSourceId);
                    var game = store.Seed.Games.FirstOrDefault(x => x.Platforms.Any(p => p.InternalName == internalName && p.ExternalId == dto.ExternalId));
                    if (game is null)
                        return Http.Error(404, SolrelioErrorCode.NotFound, $"No game {dto.ExternalId} on {internalName}.");
                    var existing = store.Entitlements.FirstOrDefault(e => e.ProfileId == me.Id && e.ProductSourceId == dto.ProductSourceId
                        && e.ExternalId == dto.ExternalId && e.ItemType == dto.ItemType);
                    existing ??= store.AddEntitlement(me, dto.ItemType, game.Id, dto.ProductSourceId, dto.ExternalId!, DateTime.UtcNow);
                    created.Add(Dto(existing));
                }
                return Http.V1(created);
            }
        });

        g.MapGet("/solrelio-skins", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var account = store.AccountOf(ctx.Current());
                return Http.V1(store.Seed.Skins.OrderByDescending(s => s.Priority).Select(s => Skin(s, account)).ToList());
            }
        });

        g.MapGet("/solrelio-skins/{solrelioSkinId:long}", (long solrelioSkinId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return store.Seed.Skins.FirstOrDefault(s => s.Id == solrelioSkinId) is { } s
                    ? Http.V1(Skin(s, store.AccountOf(ctx.Current())))
                    : Http.NotFound($"Skin {solrelioSkinId}");
        });

        // Claiming a skin: only while it is offered, once per account.
        g.MapPost("/inventory-solrelio-skins/{solrelioSkinId:long}", (long solrelioSkinId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Seed.Skins.FirstOrDefault(s => s.Id == solrelioSkinId) is not { } skin)
                    return Http.NotFound($"Skin {solrelioSkinId}");
                var account = store.AccountOf(ctx.Current());
                var now = DateTime.UtcNow;
                if (now < skin.StartDate || now > skin.EndDate)
                    return Http.Error(400, SolrelioErrorCode.InvalidProduct, $"{skin.Name} is not offered now.");
                if (!account.Skins.TryAdd(skin.Id, now))
                    return Http.Error(409, SolrelioErrorCode.ProductAlreadyOwned, $"{skin.Name} is already claimed.");
                return Results.NoContent();
            }
        });

        // The gamer role's skin: one the account owns.
        g.MapPost("/account-roles/solrelio-skin/{solrelioSkinId:long}", (long solrelioSkinId, HttpContext ctx, Store store) =>
        {
            if ((Http.Enum<Role>(Http.Str(ctx, "Role")) ?? Role.Gamer) != Role.Gamer)
                return Http.Error(403, SolrelioErrorCode.InvalidUserAction, "This account has only a gamer role.");
            lock (store.Gate)
            {
                var account = store.AccountOf(ctx.Current());
                if (store.Seed.Skins.All(s => s.Id != solrelioSkinId))
                    return Http.NotFound($"Skin {solrelioSkinId}");
                if (!account.Skins.ContainsKey(solrelioSkinId))
                    return Http.Error(403, SolrelioErrorCode.InvalidUserAction, "Claim the skin before using it.");
                account.SolrelioSkinId = solrelioSkinId;
                return Results.NoContent();
            }
        });

        // Multipart File + Description.
        g.MapPost("/bug-reports", async (HttpContext ctx, Store store) =>
        {
            if (!ctx.Request.HasFormContentType)
                return Http.Error(400, "RequiresFormData", "The report must be sent as form data.");
            var form = await ctx.Request.ReadFormAsync();
            var file = form.Files.GetFile("File");
            var description = form["Description"].ToString();
            if (file is null && string.IsNullOrWhiteSpace(description))
                return Http.Error(400, "MissingFile", "A report needs a file or a description.");
            lock (store.Gate)
                store.BugReports.Add(new BugReport
                {
                    Id = store.NextId(), AccountId = ctx.Current().AccountId,
                    Description = string.IsNullOrWhiteSpace(description) ? null : description,
                    FileName = file?.FileName, Length = file?.Length ?? 0, CreatedDate = DateTime.UtcNow
                });
            return Results.NoContent();
        });

        // Analytics batches: counted (the stand-in keeps no event store).
        g.MapPost("/analytics", async (HttpContext ctx, Store store) =>
        {
            using var body = await Http.Body<JsonDocument>(ctx, ApiJson.V1);
            if (body is null)
                return Http.Error(400, SolrelioErrorCode.InvalidSerialization, "The body is not JSON.");
            var events = body.RootElement.ValueKind == JsonValueKind.Object
                ? body.RootElement.EnumerateObject().Where(p => p.Value.ValueKind == JsonValueKind.Array).Sum(p => p.Value.GetArrayLength())
                : 0;
            lock (store.Gate)
                store.AnalyticsEvents += events;
            return Results.Accepted();
        });
    }
}
