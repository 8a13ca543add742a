// Stands in for the Zendavia backend's v2 profile routes: the account's profiles, family profiles,
// selection with PIN challenge, PINs, skins, images and help opt-outs.
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace ZendaviaApi;

public static class ProfileRoutes
{
    public const string PinHeader = "X-Zendavia-Profile-Pin";

    public static ProfileResponse ToResponse(HttpContext ctx, Profile p) => new(
        p.Id, p.Type, p.DisplayName, p.Biography, p.AgeGroupId,
        p.ImageId is { } image ? $"{ctx.Request.Scheme}://{ctx.Request.Host}/media/profiles/{p.Id}/{image}" : null,
        p.FallbackColorIndex, p.PinHash is not null, p.CreatedAt, p.ParentalControls.ToList(), p.LegacyId, p.SelectedSkinKey);

    /// <summary>A profile of the caller's account, or null.</summary>
    private static Profile? Own(Store store, HttpContext ctx, Guid profileId) =>
        store.ProfileById(profileId) is { } p && p.AccountId == ctx.Current().AccountId ? p : null;

    /// <summary>Managing other profiles (create, change, delete) is the primary profile's.</summary>
    private static bool ActingAsPrimary(Store store, HttpContext ctx) =>
        ctx.Current().ProfileId is { } id && store.ProfileById(id)?.Type == ProfileType.Primary;

    private static IResult PinRequired() => Http.Error(401, "PinRequired", "This profile needs its PIN.");
    private static IResult IncorrectPin() => Http.Error(401, "IncorrectPin", "The PIN is incorrect.");

    public static void Map(Api api)
    {
        var g = api.V2Authed;

        g.MapGet("/profiles", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V2(store.ProfilesOf(store.AccountOf(ctx.Current())).OrderBy(p => p.Type).ThenBy(p => p.CreatedAt).Select(p => ToResponse(ctx, p)).ToList());
        });

        g.MapGet("/profiles/{profileId:guid}", (Guid profileId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Own(store, ctx, profileId) is { } p ? Http.V2(ToResponse(ctx, p)) : Http.NotFound("Profile");
        });

        g.MapPost("/profiles", async (HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<CreateFamilyProfileRequest>(ctx, ApiJson.V2);
            if (request is null || string.IsNullOrWhiteSpace(request.DisplayName))
                return Http.Error(400, "Validation", "A display name is required.");
            lock (store.Gate)
            {
                if (!ActingAsPrimary(store, ctx))
                    return Http.Error(403, "PrimaryProfileRequired", "Only the primary profile manages family profiles.");
                var profile = store.CreateProfile(store.AccountOf(ctx.Current()), ProfileType.Family, request.DisplayName.Trim(), request.AgeGroupId, request.Pin);
                profile.ParentalControls = request.ParentalControlActions?.Distinct().ToList() ?? [];
                return Http.V2(ToResponse(ctx, profile), StatusCodes.Status201Created);
            }
        });

        g.MapPut("/profiles/{profileId:guid}", async (Guid profileId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<UpdateProfileRequest>(ctx, ApiJson.V2);
            if (request is null)
                return Http.Error(400, "Validation", "The body is not a profile update.");
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (p.Id != ctx.Current().ProfileId && !ActingAsPrimary(store, ctx))
                    return Http.Error(403, "PrimaryProfileRequired", "Only the primary profile changes other profiles.");
                if (request.DisplayName is { } name)
                {
                    if (string.IsNullOrWhiteSpace(name))
                        return Http.Error(400, "Validation", "The display name can't be blank.");
                    p.DisplayName = name.Trim();
                }
                if (request.Biography is not null)
                    p.Biography = request.Biography;
                if (request.AgeGroupId is { } age && p.Type != ProfileType.Primary)
                    p.AgeGroupId = age;
                if (request.RemoveProfileImage)
                {
                    p.ImageId = null;
                    p.Image = null;
                }
                if (request.ParentalControlActions is not null && p.Type != ProfileType.Primary)
                    p.ParentalControls = request.ParentalControlActions.Distinct().ToList();
                return Http.V2(ToResponse(ctx, p));
            }
        });

        g.MapDelete("/profiles/{profileId:guid}", (Guid profileId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (p.Type == ProfileType.Primary)
                    return Http.Error(400, "CanNotBeDeleted", "The primary profile can't be deleted.");
                if (!ActingAsPrimary(store, ctx))
                    return Http.Error(403, "PrimaryProfileRequired", "Only the primary profile deletes family profiles.");
                store.Profiles.Remove(p);
                store.Relationships.RemoveAll(r => r.From == p.Id || r.To == p.Id);
                store.Notifications.RemoveAll(n => n.TargetProfileId == p.Id);
                foreach (var s in store.Sessions.Where(s => s.ProfileId == p.Id))
                    s.ProfileId = null;
                return Results.NoContent();
            }
        });

        // Selection: a profile with a PIN answers 401 PinRequired / IncorrectPin until it gets it.
        g.MapPost("/profiles/{profileId:guid}/select", async (Guid profileId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<SelectProfileRequest>(ctx, ApiJson.V2) ?? new SelectProfileRequest();
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (p.PinHash is not null)
                {
                    if (string.IsNullOrEmpty(request.Pin))
                        return PinRequired();
                    if (!Secrets.Verify(request.Pin, p.PinHash))
                        return IncorrectPin();
                }
                var session = ctx.Current();
                session.ProfileId = p.Id;
                Sessions.WriteCookies(store, ctx, session);
                return Http.V2(ToResponse(ctx, p));
            }
        });

        g.MapPut("/profiles/{profileId:guid}/skin", async (Guid profileId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<SetProfileSkinRequest>(ctx, ApiJson.V2);
            if (request is null || string.IsNullOrWhiteSpace(request.SkinKey))
                return Http.Error(400, "Validation", "A skin key is required.");
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (store.Seed.Skins.All(s => s.Name != request.SkinKey))
                    return Http.NotFound($"Skin {request.SkinKey}");
                p.SelectedSkinKey = request.SkinKey;
                return Http.V2(ToResponse(ctx, p));
            }
        });

        // Setting or changing a PIN: a profile that has one must be given it as CurrentPin.
        g.MapPost("/profiles/{profileId:guid}/pin", async (Guid profileId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<SetProfilePinRequest>(ctx, ApiJson.V2);
            if (request is null || string.IsNullOrEmpty(request.Pin))
                return Http.Error(400, "Validation", "A PIN is required.");
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (p.PinHash is not null && !Secrets.Verify(request.CurrentPin, p.PinHash))
                    return request.CurrentPin is null ? PinRequired() : IncorrectPin();
                p.PinHash = Secrets.Hash(request.Pin);
                return Results.NoContent();
            }
        });

        g.MapDelete("/profiles/{profileId:guid}/pin", (Guid profileId, HttpContext ctx, Store store) =>
        {
            var current = ctx.Request.Headers[PinHeader].ToString();
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (p.PinHash is null)
                    return Results.NoContent();
                if (string.IsNullOrEmpty(current))
                    return PinRequired();
                if (!Secrets.Verify(current, p.PinHash))
                    return IncorrectPin();
                p.PinHash = null;
                return Results.NoContent();
            }
        });

        g.MapPost("/profiles/{profileId:guid}/pin/verify", async (Guid profileId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<VerifyProfilePinRequest>(ctx, ApiJson.V2);
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                if (p.PinHash is null)
                    return Http.Error(400, "PinNotSet", "This profile has no PIN.");
                if (string.IsNullOrEmpty(request?.Pin))
                    return PinRequired();
                return Secrets.Verify(request.Pin, p.PinHash) ? Results.NoContent() : IncorrectPin();
            }
        });

        // Multipart "File": the image is kept and served back at the profile's image URL.
        g.MapPost("/profiles/{profileId:guid}/image", async (Guid profileId, HttpContext ctx, Store store) =>
        {
            if (!ctx.Request.HasFormContentType)
                return Http.Error(400, "RequiresFormData", "The image must be sent as form data.");
            var form = await ctx.Request.ReadFormAsync();
            var file = form.Files.GetFile("File");
            if (file is null || file.Length == 0)
                return Http.Error(400, "MissingFile", "No file was sent.");
            using var buffer = new MemoryStream();
            await file.CopyToAsync(buffer);
            lock (store.Gate)
            {
                if (Own(store, ctx, profileId) is not { } p)
                    return Http.NotFound("Profile");
                p.Image = buffer.ToArray();
                p.ImageContentType = string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType;
                p.ImageId = Guid.NewGuid();
                return Http.V2(ToResponse(ctx, p));
            }
        });

        g.MapGet("/profiles/{profileId:guid}/opt-outs", (Guid profileId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Own(store, ctx, profileId) is { } p
                    ? Http.V2(new ProfileOptOutsResponse(p.OptOuts.OrderBy(k => k).ToList()))
                    : Http.NotFound("Profile");
        });

        g.MapPut("/profiles/{profileId:guid}/opt-outs/{optOutKey}", (Guid profileId, string optOutKey, HttpContext ctx, Store store) =>
            ChangeOptOut(profileId, optOutKey, ctx, store, add: true));

        g.MapDelete("/profiles/{profileId:guid}/opt-outs/{optOutKey}", (Guid profileId, string optOutKey, HttpContext ctx, Store store) =>
            ChangeOptOut(profileId, optOutKey, ctx, store, add: false));

        // The profile image URL ProfileResponse hands out (not under /api: the app loads it as an image).
        api.App.MapGet("/media/profiles/{profileId:guid}/{imageId:guid}", (Guid profileId, Guid imageId, Store store) =>
        {
            lock (store.Gate)
                return store.ProfileById(profileId) is { Image: { } image } p && p.ImageId == imageId
                    ? Results.File(image, p.ImageContentType)
                    : Results.NotFound();
        });
    }

    private static IResult ChangeOptOut(Guid profileId, string optOutKey, HttpContext ctx, Store store, bool add)
    {
        if (Http.Enum<OptOutKey>(optOutKey) is not { } key || !System.Enum.IsDefined(key))
            return Http.Error(400, "Validation", $"{optOutKey} is not an opt-out key.");
        lock (store.Gate)
        {
            if (Own(store, ctx, profileId) is not { } p)
                return Http.NotFound("Profile");
            if (add)
                p.OptOuts.Add(key);
            else
                p.OptOuts.Remove(key);
            return Results.NoContent();
        }
    }
}
