// Stands in for the Zendavia backend's v2 relationship, notification, feature flag and Zendavia
// Plus routes.
using Microsoft.AspNetCore.Http;
using NodaTime;
using Zendavia.Shared.Contracts.Common;
using Zendavia.Shared.Contracts.Ecom;
using Zendavia.Shared.Contracts.Entitlements;
using Zendavia.Shared.Contracts.FeatureFlags;
using Zendavia.Shared.Contracts.Notifications;
using Zendavia.Shared.Contracts.Relationships;
using Zendavia.Shared.Contracts.Users;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.Entitlements;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace ZendaviaApi;

public static class SocialRoutes
{
    /// <summary>The caller's selected profile; relationship and notification routes act as it.</summary>
    private static Profile? Me(Store store, HttpContext ctx) =>
        ctx.Current().ProfileId is { } id ? store.ProfileById(id) : null;

    private static IResult NoProfile() => Http.Error(409, "ProfileRequired", "Select a profile first.");

    private static RelationshipUserResponse User(Store store, HttpContext ctx, Guid viewer, Profile p) =>
        new(p.Id, p.DisplayName, ProfileRoutes.ToResponse(ctx, p).ProfileImageUrl, p.FallbackColorIndex, store.StatusFor(viewer, p.Id))
        {
            FriendsCount = store.FriendsOf(p.Id).Count()
        };

    private static PaginatedResponse<T> Page<T>(IEnumerable<T> items, int pageNumber, int pageSize)
    {
        pageNumber = Math.Max(1, pageNumber);
        pageSize = pageSize <= 0 ? 20 : pageSize;
        var all = items.ToList();
        return new PaginatedResponse<T>(all.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(), pageNumber, pageSize, all.Count, (all.Count + pageSize - 1) / pageSize);
    }

    public static void Map(Api api)
    {
        var g = api.V2Authed;

        // Other profiles (of any account) filtered by how the caller stands to them and by name.
        g.MapGet("/relationships/users", (HttpContext ctx, Store store) =>
        {
            var statuses = Http.Many(ctx, "statuses").Select(Http.Enum<UserRelationshipRelativeStatus>).OfType<UserRelationshipRelativeStatus>().ToHashSet();
            var search = Http.Str(ctx, "Search");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                var users = store.Profiles
                    .Where(p => p.Id != me.Id && p.AccountId != me.AccountId)
                    .Where(p => store.StatusFor(me.Id, p.Id) != UserRelationshipRelativeStatus.ReceivedBlock)
                    .Where(p => statuses.Count == 0 || statuses.Contains(store.StatusFor(me.Id, p.Id)))
                    .Where(p => search is null || p.DisplayName.Contains(search, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.DisplayName, StringComparer.OrdinalIgnoreCase)
                    .Select(p => User(store, ctx, me.Id, p));
                return Http.V2(Page(users, Http.Int(ctx, "pageNumber") ?? 1, Http.Int(ctx, "pageSize") ?? 20));
            }
        });

        g.MapGet("/relationships/users/{targetProfileId:guid}", (Guid targetProfileId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (store.ProfileById(targetProfileId) is not { } target || store.StatusFor(me.Id, target.Id) == UserRelationshipRelativeStatus.ReceivedBlock)
                    return Http.NotFound("User");
                return Http.V2(User(store, ctx, me.Id, target));
            }
        });

        // Friend requests and blocks. Each action is allowed only from the state it leaves; a
        // request or an acceptance notifies the other profile.
        g.MapPost("/relationships/users/{targetProfileId:guid}/actions", async (Guid targetProfileId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<RelationshipActionRequest>(ctx, ApiJson.V2);
            if (request is null || !System.Enum.IsDefined(request.Action))
                return Http.Error(400, "Validation", "The body is not a relationship action.");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (store.ProfileById(targetProfileId) is not { } target || target.Id == me.Id || store.StatusFor(me.Id, target.Id) == UserRelationshipRelativeStatus.ReceivedBlock)
                    return Http.NotFound("User");

                var status = store.StatusFor(me.Id, target.Id);
                var row = store.Between(me.Id, target.Id);
                switch (request.Action)
                {
                    case RelationshipActionType.SendFriendRequest when status == UserRelationshipRelativeStatus.None:
                        store.Relationships.Add(new Relationship { From = me.Id, To = target.Id, Kind = RelationshipKind.Requested });
                        store.Notify(target.Id, me, $"{me.DisplayName} sent you a friend request.");
                        break;
                    case RelationshipActionType.SendFriendRequest when status == UserRelationshipRelativeStatus.ReceivedFriendRequest:
                    case RelationshipActionType.AcceptFriendRequest when status == UserRelationshipRelativeStatus.ReceivedFriendRequest:
                        row!.Kind = RelationshipKind.Friends;
                        store.Notify(target.Id, me, $"{me.DisplayName} accepted your friend request.");
                        break;
                    case RelationshipActionType.CancelFriendRequest when status == UserRelationshipRelativeStatus.SentFriendRequest:
                    case RelationshipActionType.DeclineFriendRequest when status == UserRelationshipRelativeStatus.ReceivedFriendRequest:
                    case RelationshipActionType.RemoveFriend when status == UserRelationshipRelativeStatus.AcceptedFriendRequest:
                    case RelationshipActionType.Unblock when status == UserRelationshipRelativeStatus.SentBlock:
                        store.Relationships.Remove(row!);
                        break;
                    case RelationshipActionType.Block when status != UserRelationshipRelativeStatus.SentBlock:
                        if (row is not null)
                            store.Relationships.Remove(row);
                        store.Relationships.Add(new Relationship { From = me.Id, To = target.Id, Kind = RelationshipKind.Blocked });
                        break;
                    default:
                        return Http.Error(409, "InvalidUserAction", $"{request.Action} can't be done while the relationship is {status}.");
                }
                return Http.V2(User(store, ctx, me.Id, target));
            }
        });

        // A profile page: library and friends list are shown to the profile itself and its friends.
        g.MapGet("/relationships/users/{targetProfileId:guid}/profile", (Guid targetProfileId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (store.ProfileById(targetProfileId) is not { } target || store.StatusFor(me.Id, target.Id) == UserRelationshipRelativeStatus.ReceivedBlock)
                    return Http.NotFound("User");
                var status = store.StatusFor(me.Id, target.Id);
                var visible = target.Id == me.Id || status == UserRelationshipRelativeStatus.AcceptedFriendRequest;
                return Http.V2(new RelationshipUserProfile(target.Id, target.DisplayName, target.FallbackColorIndex,
                    ProfileRoutes.ToResponse(ctx, target).ProfileImageUrl, target.Biography, target.AgeGroupId, visible, visible, status));
            }
        });

        g.MapGet("/relationships/users/{targetProfileId:guid}/friends", (Guid targetProfileId, HttpContext ctx, Store store) =>
        {
            var search = Http.Str(ctx, "Search");
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                if (store.ProfileById(targetProfileId) is not { } target)
                    return Http.NotFound("User");
                var status = store.StatusFor(me.Id, target.Id);
                if (target.Id != me.Id && status != UserRelationshipRelativeStatus.AcceptedFriendRequest)
                    return Http.Error(403, "FriendsListHidden", "Only friends see this friends list.");
                var friends = store.FriendsOf(target.Id)
                    .Select(store.ProfileById).OfType<Profile>()
                    .Where(p => search is null || p.DisplayName.Contains(search, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.DisplayName, StringComparer.OrdinalIgnoreCase)
                    .Select(p => User(store, ctx, me.Id, p));
                return Http.V2(Page(friends, Http.Int(ctx, "pageNumber") ?? 1, Http.Int(ctx, "pageSize") ?? 20));
            }
        });

        g.MapGet("/notifications", (HttpContext ctx, Store store) =>
        {
            var unreadOnly = Http.Bool(ctx, "unreadOnly") ?? false;
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                return Http.V2(store.Notifications
                    .Where(n => n.TargetProfileId == me.Id && (!unreadOnly || !n.Viewed))
                    .OrderByDescending(n => n.CreatedAt)
                    .Select(n => new NotificationResponse(n.Id, n.TargetProfileId, n.SourceProfileId, n.SourceDisplayName, n.Message, n.Viewed, n.CreatedAt))
                    .ToList());
            }
        });

        // Marks the listed notifications read, or all of the profile's when none are listed.
        g.MapPost("/notifications/read", async (HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<MarkNotificationsReadRequest>(ctx, ApiJson.V2) ?? new MarkNotificationsReadRequest();
            lock (store.Gate)
            {
                if (Me(store, ctx) is not { } me)
                    return NoProfile();
                foreach (var n in store.Notifications.Where(n => n.TargetProfileId == me.Id
                             && (request.NotificationIds is null || request.NotificationIds.Count == 0 || request.NotificationIds.Contains(n.Id))))
                    n.Viewed = true;
                return Results.NoContent();
            }
        });

        g.MapGet("/feature-flags/{featureName}", (string featureName, Store store) =>
        {
            lock (store.Gate)
                return FeatureFlags.IsEnabled(store, featureName) is { } on
                    ? Http.V2(new FeatureFlagResponse(on))
                    : Http.NotFound($"Feature flag {featureName}");
        });

        g.MapGet("/feature-flags/groups/{groupName}", (string groupName, Store store) =>
        {
            lock (store.Gate)
            {
                if (!store.Seed.FeatureFlagGroups.TryGetValue(groupName, out var names))
                    return Http.NotFound($"Feature flag group {groupName}");
                return Http.V2(new FeatureFlagGroupResponse(names.ToDictionary(n => n, n => FeatureFlags.IsEnabled(store, n) == true)));
            }
        });

        // Zendavia Plus: an account has no subscription (404) unless a test set one.
        g.MapGet("/zendavia-plus/status", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var account = store.AccountOf(ctx.Current());
                if (account.Subscription is not { } sub)
                    return Http.Error(404, "NotSubscribed", "This account has no Zendavia Plus subscription.");
                return Http.V2(new SubscriptionStatusResponse(sub.Status, sub.BillingPeriod,
                    LocalDate.FromDateOnly(sub.NextBillingDate),
                    new PaymentMethodSummary(sub.PaymentType, sub.CardBrand, sub.CardLast4),
                    new PriceSummary(sub.Amount, sub.CurrencyId, $"{sub.Amount / 100m:0.00} {sub.CurrencyId}")));
            }
        });

        g.MapPost("/zendavia-plus/cancel", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var account = store.AccountOf(ctx.Current());
                if (account.Subscription is not { Status: SubscriptionStatus.Active or SubscriptionStatus.Trialing or SubscriptionStatus.PastDue } sub)
                    return Http.Error(409, "NotSubscribed", "There is no running subscription to cancel.");
                sub.Status = SubscriptionStatus.CancelPending;
                return Results.NoContent();
            }
        });
    }
}
