using System.Text.Json;
using LormeDor.Core.Data;
using LormeDor.Core.Repositories;
using LormeDor.Domain.Models;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.StateManagement;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Mapster;
using MapsterMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

/// <summary>
/// <see cref="ILibraryCache"/> over the shared <see cref="IRepository"/>, refusing to read or write under any other scope.
/// </summary>
public sealed class LibraryCache : ILibraryCache
{
    private readonly IRepository _repository;
    private readonly IUserSession _userSession;
    private readonly IMapper _mapper;
    private readonly ILogger<LibraryCache> _logger;

    public LibraryCache(IRepository repository, IUserSession userSession, IMapper mapper, ILogger<LibraryCache> logger)
    {
        _repository = repository;
        _userSession = userSession;
        _mapper = mapper;
        _logger = logger;
    }

    public async Task<List<InventoryGame>?> LoadAsync(CancellationToken cancellationToken = default)
    {
        // No signed-in user means no scope, so nothing is read; callers treat null as a cache
        // miss.
        CacheScope? scope = CurrentScope();
        if (scope is null)
        {
            return null;
        }

        List<LibraryCacheGame>? rows = null;
        await _repository.ExecuteAsync(async context =>
        {
            // Only account and profile narrow the query; language, country and age group are
            // checked after, so a stale row for this profile still counts as a miss rather than a
            // second match.
            LibraryCacheScope? cached = await context.LibraryCacheScopes.AsNoTracking()
                .Include(cached => cached.Games)
                .SingleOrDefaultAsync(cached => cached.AccountId == scope.AccountId && cached.ProfileId == scope.ProfileId, cancellationToken);
            // Any mismatch in language, country or age group leaves rows null, since the cached
            // names, ratings and sources may differ for the new settings.
            if (cached is { } && cached.LanguageId == scope.LanguageId && cached.CountryId == scope.CountryId && cached.AgeGroup == scope.AgeGroup)
            {
                // SortIndex restores the order the games had when the snapshot was taken; the rows
                // come back unordered from the include.
                rows = cached.Games.OrderBy(game => game.SortIndex).ToList();
            }
        });
        // Null here covers both no row and a scope mismatch; an existing row with no games gives
        // an empty list, not null.
        if (rows is null)
        {
            return null;
        }

        // One unreadable row discards the whole library, since the cache is only ever replaced as
        // a whole and a partial list would misrepresent it.
        try
        {
            return _mapper.Map<List<InventoryGame>>(rows.Select(ToDto).ToList());
        }
        catch (JsonException exception)
        {
            _logger.LogWarning(exception, "Discarding the cached library: a cached game no longer matches the game data shape");
            return null;
        }
    }

    /// <returns>
    /// <see langword="null"/> if there is no user, which cannot cache.
    /// </returns>
    public LibraryCacheSnapshot? CreateSnapshot(IReadOnlyList<InventoryGame> games)
    {
        // The scope is captured at snapshot time, so a save later stores it under the user who was
        // active then, even if the session changed since.
        CacheScope? scope = CurrentScope();
        if (scope is null)
        {
            return null;
        }

        // One timestamp for the scope and every row, so a single snapshot shares one created and
        // updated date.
        DateTime now = DateTime.UtcNow;
        LibraryCacheScope cached = new()
        {
            AccountId = scope.AccountId,
            ProfileId = scope.ProfileId,
            LanguageId = scope.LanguageId,
            CountryId = scope.CountryId,
            AgeGroup = scope.AgeGroup,
            CreatedDate = now,
            UpdatedDate = now,
            Games = games.Select((game, index) => ToRow(game, index, now)).ToList(),
        };
        return new LibraryCacheSnapshot(cached);
    }

    public async Task SaveAsync(LibraryCacheSnapshot snapshot, CancellationToken cancellationToken = default)
    {
        LibraryCacheScope scope = snapshot.Scope;
        await _repository.ExecuteAsync(async context =>
        {
            // 3 statements, not transactional on their own: without this a crash between them deletes the old cache and leaves the new one half-written.
            await using IDbContextTransaction transaction = await context.Database.BeginTransactionAsync(cancellationToken);
            // Deletes by account and profile only, so a cache under an older language, country or
            // age group for this profile is replaced, not kept beside the new one.
            await context.LibraryCacheScopes
                .Where(cached => cached.AccountId == scope.AccountId && cached.ProfileId == scope.ProfileId)
                .ExecuteDeleteAsync(cancellationToken);
            // The new scope and its games are added together, so SaveChanges inserts them in one
            // statement batch inside the transaction.
            context.LibraryCacheScopes.Add(scope);
            await context.SaveChangesAsync(cancellationToken);
            await transaction.CommitAsync(cancellationToken);
        });
    }

    private CacheScope? CurrentScope()
    {
        Account? user = _userSession.CurrentUser;
        if (user is null)
        {
            return null;
        }

        // Language and country come from the user, the other keys from the session; all five must
        // match again on load.
        return new CacheScope(_userSession.AccountId, _userSession.ProfileId, user.LanguageId, user.CountryId, _userSession.AgeGroup);
    }

    /// <summary>
    /// The game-level row of a catalogue entry, as the wire shape.
    /// </summary>
    private static LibraryCacheGame ToRow(InventoryGame game, int sortIndex, DateTime now) => new()
    {
        ProductId = game.Id,
        SortIndex = sortIndex,
        GameData = JsonSerializer.Serialize(new CachedGameData(
            game.Name,
            game.Cover,
            game.BackgroundTitleCard,
            game.HasMods,
            game.Rating is { } rating ? new ParentalRatingDto { Id = rating.Id, RatingBody = rating.RatingBody, RatingName = rating.RatingName, RatingImage = rating.RatingImage } : null,
            game.Genres.Select(genre => new GamingGenreDto { Id = genre.Id, Name = genre.Name, Power = genre.Power }).ToList(),
            game.Sources.Select(source => new InventoryGameSourceDto
            {
                ProductId = source.ProductId,
                InternalName = source.InternalName,
                DisplayName = source.DisplayName,
                ReleaseDateUtc = source.ReleaseDateUtc,
                ExternalId = source.ExternalId,
                LocalId = source.LocalId,
                Playable = source.Playable,
                StorePageUrl = source.StorePageUrl,
                BuildId = source.BuildId,
            }).ToList()), _gameDataJson),
        Favorite = game.Favorite,
        Hidden = game.Hidden,
        PlayTime = game.PlayTime,
        RecentlyVisible = game.RecentlyVisible,
        DefaultSourceInternalName = game.DefaultSource is { IsDefault: true } source ? source.InternalName : null,
        CreatedDate = now,
        UpdatedDate = now,
    };

    /// <summary>
    /// The wire shape of a cached row, with the per-user flags merged back in from their columns.
    /// </summary>
    /// <remarks>
    /// <see cref="EntitlementGameDto.DefaultSource"/> carries only <see cref="InventoryGameSourceDto.InternalName"/> - the UI reads nothing else off it.
    /// </remarks>
    private static EntitlementGameDto ToDto(LibraryCacheGame row)
    {
        // A null result is turned into a JsonException so the caller's single catch discards it
        // like any other unreadable row.
        CachedGameData data = JsonSerializer.Deserialize<CachedGameData>(row.GameData, _gameDataJson)
            ?? throw new JsonException($"Cached game {row.ProductId} has no game data.");
        return new EntitlementGameDto
        {
            Id = row.ProductId,
            Name = data.Name,
            Cover = data.Cover,
            BackgroundTitleCard = data.BackgroundTitleCard,
            HasMods = data.HasMods,
            Rating = data.Rating,
            Genres = data.Genres,
            Sources = data.Sources,
            Favorite = row.Favorite,
            Hidden = row.Hidden,
            PlayTime = row.PlayTime,
            RecentlyVisible = row.RecentlyVisible,
            DefaultSource = row.DefaultSourceInternalName is { } internalName
                ? new InventoryGameSourceDto { InternalName = internalName }
                : null,
        };
    }

    private static readonly JsonSerializerOptions _gameDataJson = new()
    {
        // A cached row we cannot read is refused, not migrated: returning null falls back to the query that fills the cache anyway.
        UnmappedMemberHandling = System.Text.Json.Serialization.JsonUnmappedMemberHandling.Disallow,
        RespectRequiredConstructorParameters = true,
    };

    /// <summary>
    /// The wire shape of a <see cref="LibraryCacheGame.GameData"/>.
    /// </summary>
    /// <remarks>
    /// The collections are the dtos because that is what the queries return: every consumer reads from <see cref="InventoryGame"/>, so the conversion back happens once, in
    /// <see cref="ToDto"/>. Storing the entities would just be a second JSON property graph to keep right.
    /// </remarks>
    private sealed record CachedGameData(string Name, string Cover, string? BackgroundTitleCard, bool HasMods, ParentalRatingDto? Rating, List<GamingGenreDto> Genres, List<InventoryGameSourceDto> Sources);

    /// <summary>
    /// The active user: the only scope a cache read or write may be under.
    /// </summary>
    private sealed record CacheScope(Guid AccountId, Guid ProfileId, long LanguageId, long CountryId, AgeGroupId AgeGroup);
}
