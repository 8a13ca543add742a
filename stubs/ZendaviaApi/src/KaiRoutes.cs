// Stands in for the Zendavia backend's Kai (the AI assistant): its premade queries, and each
// profile's conversations, whose replies are worked out from the question over the catalogue (the
// games whose names, genres, tags, player modes or texts hold the question's words), not written
// by a language model.
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public sealed partial class Store
{
    public List<KaiConversation> KaiConversations { get; } = [];
}

/// <summary>A profile's conversation with Kai.</summary>
public sealed class KaiConversation
{
    public Guid ProfileId { get; init; }
    public required AIConversationDto Dto { get; init; }
    /// <summary>The game a SpecificGame conversation is about.</summary>
    public SeedGame? Subject { get; init; }
}

public static partial class KaiRoutes
{
    /// <summary>Words that say nothing about which game is wanted.</summary>
    private static readonly HashSet<string> Filler = ["the", "and", "for", "with", "that", "this", "are", "any", "some", "game", "games",
        "like", "want", "what", "which", "who", "how", "can", "you", "play", "recommend", "something", "about", "from", "its", "there"];

    [GeneratedRegex(@"\w+")]
    private static partial Regex Word();

    private static KaiQueryDto Query(AdminKaiQueryDto q) => new()
    {
        Id = q.Id, Query = q.Query, Title = q.Title, SortOrder = q.SortOrder, Image = q.Image, DailyDate = q.DailyDate, Type = q.Type
    };

    private static IEnumerable<AdminKaiQueryDto> Enabled(Store store, string type) =>
        store.KaiQueries.Where(q => q.Enabled && q.Type == type).OrderBy(q => q.SortOrder);

    /// <summary>The question's words that can name a game's trait, plurals as their singular.</summary>
    private static List<string> Words(string question) =>
        Word().Matches(question.ToLowerInvariant()).Select(m => m.Value).Where(w => w.Length > 2 && !Filler.Contains(w))
            .Select(w => w.Length > 4 && w.EndsWith('s') ? w[..^1] : w).Distinct().ToList();

    private static IEnumerable<string> Names(List<SeedNamed> list, List<long> ids) =>
        ids.Select(id => list.FirstOrDefault(n => n.Id == id)?.Name).OfType<string>();

    /// <summary>A game's genres, tags and player modes.</summary>
    private static List<string> Traits(Store store, SeedGame g) =>
        [.. Names(store.Seed.Genres, g.GenreIds), .. Names(store.Seed.Tags, g.TagIds), .. Names(store.Seed.PlayerModes, g.PlayerModeIds)];

    /// <summary>Kai's reply: the games the question's words match, those matching most words first.
    /// Asked about one game, the reply first tells of that game, then of the others that match.</summary>
    private static AIConversationPointDto Reply(Store store, string question, SeedGame? subject)
    {
        var words = Words(question);
        string Text(SeedGame g) => string.Join(' ', new[] { g.Name, g.Summary, g.Description }.Concat(Traits(store, g)));
        var matches = store.Seed.Games.Where(g => g != subject).Select(g => (game: g, hits: words.Where(w => Text(g).Contains(w, StringComparison.OrdinalIgnoreCase)).ToList()))
            .Where(x => x.hits.Count > 0).OrderByDescending(x => x.hits.Count).ThenBy(x => x.game.Name).ToList();
        var about = subject is null ? string.Empty : $"{subject.Name} ({string.Join(", ", Traits(store, subject))}): {subject.Description ?? subject.Summary} "
            + (words.Where(w => Text(subject).Contains(w, StringComparison.OrdinalIgnoreCase)).ToList() is { Count: > 0 } its ? $"It is {string.Join(", ", its)}. " : string.Empty);
        var text = about + (matches.Count == 0
            ? $"I know no {(subject is null ? "" : "other ")}games about {(words.Count == 0 ? "that" : string.Join(", ", words))}. Try a genre: {string.Join(", ", store.Seed.Genres.Select(n => n.Name))}."
            : $"{(subject is null ? "For" : "Other games for")} {string.Join(", ", words.Where(w => matches.Any(x => x.hits.Contains(w))))}: {string.Join("; ", matches.Select(x => $"{x.game.Name} ({string.Join(", ", Traits(store, x.game))})"))}.");
        var now = DateTime.UtcNow;
        return new AIConversationPointDto
        {
            Id = store.NextId(), UserPrompt = false, Text = text, GameSearchQuery = string.Join(' ', words), ShowGameResults = matches.Count > 0,
            Data = matches.Select(x => new SearchGameDto { Id = x.game.Id, Name = x.game.Name, Cover = x.game.Cover, Rating = GameRoutes.Public(x.game).Rating }).ToList(),
            CreatedDate = now, UpdatedDate = now
        };
    }

    /// <summary>The user's question and Kai's reply, added to the conversation; the reply is returned.</summary>
    private static AIConversationPointDto Ask(Store store, AIConversationDto conversation, string question, SeedGame? subject)
    {
        var now = DateTime.UtcNow;
        conversation.AIConversationPoints.Add(new AIConversationPointDto { Id = store.NextId(), UserPrompt = true, Text = question, CreatedDate = now, UpdatedDate = now });
        var reply = Reply(store, question, subject);
        conversation.AIConversationPoints.Add(reply);
        conversation.GameSearchQuery = reply.GameSearchQuery;
        conversation.UpdatedDate = now;
        return reply;
    }

    /// <summary>A new conversation of the profile, titled after its first question.</summary>
    private static AIConversationDto Start(Store store, Guid profileId, string question, long? premadeKaiQueryId, SeedGame? subject)
    {
        var now = DateTime.UtcNow;
        var conversation = new AIConversationDto
        {
            Id = store.NextId(), PremadeKaiQueryId = premadeKaiQueryId, Title = question.Length > 60 ? question[..60] : question,
            CreatedDate = now, UpdatedDate = now
        };
        Ask(store, conversation, question, subject);
        store.KaiConversations.Add(new KaiConversation { ProfileId = profileId, Dto = conversation, Subject = subject });
        return conversation;
    }

    /// <summary>Kai answers a profile that is an adult's or that its parents let use Kai.</summary>
    private static Profile? Asker(Store store, HttpContext ctx) =>
        ctx.Current().ProfileId is { } id && store.ProfileById(id) is { } p
        && (p.AgeGroupId == Zendavia.Shared.Domain.Enums.EntityIds.AgeGroupId.Adult || p.ParentalControls.Contains(Zendavia.Shared.Domain.Enums.ParentalControlAction.KaiAccess))
            ? p : null;

    private static IResult NoKai() => Http.Error(403, SolrelioErrorCode.InvalidUserAction, "This profile may not use Kai.");

    private static KaiConversation? Own(Store store, HttpContext ctx, long id) =>
        store.KaiConversations.FirstOrDefault(c => c.ProfileId == ctx.Current().ProfileId && c.Dto.Id == id);

    public static void Map(Api api)
    {
        // Kai's page: today's daily query (the latest one due), the plain and the image queries.
        api.V1Public.MapGet("/public/kai", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(new KaiQueryPageDto
                {
                    DailyQuery = Enabled(store, "Daily").Where(q => q.DailyDate <= DateTime.UtcNow).MaxBy(q => q.DailyDate) is { } daily ? Query(daily) : null,
                    PlainQueries = Enabled(store, "Plain").Select(Query).ToList(),
                    ImageQueries = Enabled(store, "Image").Select(Query).ToList()
                });
        });

        var g = api.V1Authed;

        // The Zendavia Plus queries: none for an account without Zendavia Plus.
        g.MapGet("/accounts/kai/zendavia-plus", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Sessions.HasZendaviaPlus(store, store.AccountOf(ctx.Current()))
                    ? Enabled(store, "Zendavia Plus").Select(Query).ToList()
                    : []);
        });

        // The profile's conversations, newest first.
        g.MapGet("/ai-conversations", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(store.KaiConversations.Where(c => c.ProfileId == ctx.Current().ProfileId)
                    .Select(c => c.Dto).OrderByDescending(c => c.UpdatedDate), Http.Page(ctx)));
        });

        g.MapGet("/ai-conversations/{conversationId:long}", (long conversationId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Own(store, ctx, conversationId) is { } conversation ? Http.V1(conversation.Dto) : Http.NotFound($"Conversation {conversationId}");
        });

        g.MapGet("/ai-conversations/points/{id:long}", (long id, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return store.KaiConversations.Where(c => c.ProfileId == ctx.Current().ProfileId).SelectMany(c => c.Dto.AIConversationPoints)
                    .FirstOrDefault(p => p.Id == id) is { } point ? Http.V1(point) : Http.NotFound($"Conversation point {id}");
        });

        // A conversation opened by a premade query: Kai is asked the query's text.
        g.MapPost("/ai-conversations/kai/{premadeKaiQueryId:long}", (long premadeKaiQueryId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (Asker(store, ctx) is not { } me)
                    return NoKai();
                if (store.KaiQueries.FirstOrDefault(q => q.Id == premadeKaiQueryId && q.Enabled) is not { } query)
                    return Http.NotFound($"Kai query {premadeKaiQueryId}");
                var conversation = Start(store, me.Id, query.Query, query.Id, null);
                conversation.Title = query.Title;
                return Http.V1(conversation);
            }
        });

        // A new conversation; in SpecificGame mode it is about subjectProductId.
        g.MapPost("/ai-conversations", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<CreateAiConversationPointDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.Prompt))
                return Http.Error(400, SolrelioErrorCode.Validation, "Ask Kai something.");
            var mode = Http.Enum<AIConversationMode>(Http.Str(ctx, "mode")) ?? AIConversationMode.GameDiscovery;
            lock (store.Gate)
            {
                if (Asker(store, ctx) is not { } me)
                    return NoKai();
                SeedGame? subject = null;
                if (mode == AIConversationMode.SpecificGame && (Http.Int(ctx, "subjectProductId") is not { } productId || (subject = store.Game(productId)) is null))
                    return Http.Error(400, SolrelioErrorCode.Validation, "A question about a game needs that game.");
                return Http.V1(Start(store, me.Id, dto.Prompt.Trim(), null, subject));
            }
        });

        // The next question of a conversation; a conversation about a game stays about it.
        g.MapPost("/ai-conversations/{conversationId:long}", async (long conversationId, HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<CreateAiConversationPointDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.Prompt))
                return Http.Error(400, SolrelioErrorCode.Validation, "Ask Kai something.");
            lock (store.Gate)
            {
                if (Asker(store, ctx) is null)
                    return NoKai();
                if (Own(store, ctx, conversationId) is not { } conversation)
                    return Http.NotFound($"Conversation {conversationId}");
                return Http.V1(Ask(store, conversation.Dto, dto.Prompt.Trim(), conversation.Subject));
            }
        });
    }
}
