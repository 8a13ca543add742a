/*
 * Manages a per-account, per-profile library of local games stored through a repository: paged and
 * single lookups, create, full update, delete, and reconciliation of one platform's scan results
 * against the stored rows. Every query is limited to the session's AccountId and ProfileId.
 * UpdateAsync loads a game with its child collections inside one repository context, overwrites
 * the scalar fields, sends artwork paths through the file cache, diffs the child collections in
 * memory and saves once. SyncDetectedGamesAsync matches detections to rows by a path key, falls
 * back to ExternalId, and creates, updates or removes rows. Paths pass through NormalizePath
 * before they are stored or matched.
 */
using LormeDor.Core.Repositories;
using LormeDor.Domain.Models;
using Zendavia.Models.Accounts;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums.Filters;
using Zendavia.StateManagement;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Zendavia.Services.Accounts;

public sealed class LocalLibraryService : ILocalLibraryService
{
    private readonly IRepository _repository;
    private readonly IFileCacheService _fileCacheService;
    private readonly IUserSession _userSession;
    /// <summary>
    /// Bucket name passed to CacheFileAsync for artwork and media files.
    /// </summary>
    private const string LocalGameAssetsBucket = "LocalGameAssets";

    public LocalLibraryService(IRepository repository, IFileCacheService fileCacheService, IUserSession userSession)
    {
        _repository = repository;
        _fileCacheService = fileCacheService;
        _userSession = userSession;
    }

    /// <summary>
    /// Count and page use the same combined predicate, so the total counts every filtered row and
    /// not just the returned page. Rows are ordered most recently updated first, with ties broken
    /// by lower-cased name. With no predicate, only the session scope applies.
    /// </summary>
    public async Task<LocalGamePageResult> GetPageAsync(
        PaginationQuery pagination,
        Expression<Func<LocalGame, bool>>? predicate = null,
        CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();

        var scopedPredicate = CombineAnd(InCurrentScope(), predicate);
        var total = await _repository.CountAsync(scopedPredicate);
        var games = await _repository.GetManyAsync(
            pagination,
            scopedPredicate,
            q => q
                .Include(x => x.Media)
                .Include(x => x.Genres)
                .Include(x => x.Publishers)
                .Include(x => x.Developers)
                .Include(x => x.Tags)
                .Include(x => x.Vibes)
                .OrderByDescending(x => x.UpdatedDate)
                .ThenBy(x => x.Name.ToLower()));

        return new LocalGamePageResult(games, total);
    }

    /// <summary>
    /// Returns null both when the id is unknown and when the row belongs to another account or
    /// profile. Every child collection is eagerly loaded.
    /// </summary>
    public async Task<LocalGame?> GetByIdAsync(Guid id, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();

        return await _repository.GetFirstOrDefaultAsync<LocalGame>(
            InCurrentScope(id),
            g => g
                .Include(f => f.Media)
                .Include(f => f.Genres)
                .Include(f => f.Publishers)
                .Include(f => f.Developers)
                .Include(f => f.Tags)
                .Include(f => f.Vibes));
    }

    /// <summary>
    /// Only name, path and platform are set here. Description, artwork, media and the other
    /// collections start empty until UpdateAsync fills them. Validate throws before anything is
    /// persisted.
    /// </summary>
    public async Task<LocalGame> AddAsync(LocalGameCreateRequest request, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();

        Validate(request.Name, request.FilePath);

        var entity = new LocalGame
        {
            AccountId = _userSession.AccountId,
            ProfileId = _userSession.ProfileId,
            Name = request.Name.Trim(),
            FilePath = NormalizePath(request.FilePath),
            Platform = request.Platform,
            CreatedDate = DateTime.UtcNow,
            UpdatedDate = DateTime.UtcNow
        };

        await _repository.CreateModelAsync(entity);
        return entity;
    }

    public async Task UpdateAsync(Guid id, LocalGameUpdateRequest request, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();

        Validate(request.Name, request.FilePath);

        // Loading and saving in the same context lets change tracking see the additions and
        // removals that the Sync helpers make to the loaded collections.
        await _repository.ExecuteAsync(async context =>
        {
            var entity = await context.Set<LocalGame>()
                .Include(f => f.Media)
                .Include(f => f.Genres)
                .Include(f => f.Publishers)
                .Include(f => f.Developers)
                .Include(f => f.Tags)
                .Include(f => f.Vibes)
                .FirstOrDefaultAsync(InCurrentScope(id), ct);

            // A missing or out-of-scope id returns silently without throwing.
            if (entity is null)
            {
                return;
            }

            entity.AccountId = _userSession.AccountId;
            entity.ProfileId = _userSession.ProfileId;
            entity.Name = request.Name.Trim();
            entity.FilePath = NormalizePath(request.FilePath);
            entity.Description = request.Description?.Trim();
            entity.ExternalId = request.ExternalId;
            entity.CoverFilePath = NormalizePath(request.CoverFilePath);
            entity.BackgroundFilePath = NormalizePath(request.BackgroundFilePath);
            entity.BackgroundTitleCardFilePath = NormalizePath(request.BackgroundTitleCardFilePath);
            entity.IconFilePath = NormalizePath(request.IconFilePath);
            entity.ReleaseDateUtc = request.ReleaseDateUtc;
            entity.RatingCode = request.RatingCode;

            // Must run after the path assignments above, because it reads those new values and may
            // replace them with the paths returned by the cache.
            await CacheLocalGameAssetsAsync(entity, ct);

            await SyncMediaAsync(entity.Media, request.Media, ct);

            // Genres are matched by id. Publishers and developers below are matched by Name, and
            // tags and vibes by Value. The position of each value in the request list becomes its
            // SortOrder.
            SyncGenres(entity.Genres, request.GenreIds);

            SyncNamedValues(
                entity.Publishers,
                request.Publishers,
                (x, value, sortOrder) =>
                {
                    x.Name = value;
                    x.SortOrder = sortOrder;
                },
                x => x.Name);

            SyncNamedValues(
                entity.Developers,
                request.Developers,
                (x, value, sortOrder) =>
                {
                    x.Name = value;
                    x.SortOrder = sortOrder;
                },
                x => x.Name);

            SyncNamedValues(
                entity.Tags,
                request.Tags,
                (x, value, sortOrder) =>
                {
                    x.Value = value;
                    x.SortOrder = sortOrder;
                },
                x => x.Value);

            SyncNamedValues(
                entity.Vibes,
                request.Vibes,
                (x, value, sortOrder) =>
                {
                    x.Value = value;
                    x.SortOrder = sortOrder;
                },
                x => x.Value);

            // Set after the child syncing, so the timestamp covers the whole update.
            entity.UpdatedDate = DateTime.UtcNow;

            await context.SaveChangesAsync(ct);
        });
    }

    /// <summary>
    /// Deleting an unknown or out-of-scope id is a no-op.
    /// </summary>
    public async Task DeleteAsync(Guid id, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();

        var entity = await _repository.GetFirstOrDefaultAsync<LocalGame>(InCurrentScope(id));
        if (entity is null)
        {
            return;
        }

        await _repository.RemoveAsync(entity);
    }

    public async Task SyncDetectedGamesAsync(
        UnflaggedGamePlatformType platform,
        IEnumerable<LocalGameDetectedUpsert> detected,
        CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();

        // The stale-row removal at the end deletes every scoped row of this platform that was not
        // detected. Syncing this platform would therefore delete user-created games.
        if (platform == UnflaggedGamePlatformType.Zendavia)
        {
            throw new ArgumentException(
                "UnflaggedGamePlatformType.Zendavia is reserved for user-created Zendavia games.",
                nameof(UnflaggedGamePlatformType.Zendavia));
        }

        // Normalize incoming file paths before building match keys.
        var normalized = detected
            .Select(d => d with { FilePath = NormalizePath(d.FilePath) })
            .ToList();

        // The pipeline can return multiple candidate folders that resolve to the same path
        // and therefore the same library key; keep one logical detection per key first.
        var detectedByKey = normalized
            .GroupBy(d => BuildLocalGameMatchKey(d.FilePath, d.ExternalId))
            .ToDictionary(g => g.Key, g => g.First());
        var accountId = _userSession.AccountId;
        var profileId = _userSession.ProfileId;

        // Loads only rows of this scope and platform, so rows of other platforms are never
        // touched.
        var existing = await _repository.GetManyAsync<LocalGame>(
            g => g.AccountId == accountId &&
                 g.ProfileId == profileId &&
                 g.Platform == platform);

        // Two stored rows whose normalized paths are equal produce the same key, and ToDictionary
        // throws on that. A row with neither path nor ExternalId gets a random key, so it matches
        // nothing and ends up in toRemove.
        var existingByKey = existing.ToDictionary(g => BuildLocalGameMatchKey(g.FilePath, g.ExternalId), g => g);
        var detectedKeys = detectedByKey.Keys.ToHashSet(StringComparer.Ordinal);

        // When a detected game no longer lives at the path stored in the library row
        // (for example because the user moved it to another drive), fall back to
        // matching the ExternalId so the user's record is kept
        // rather than treated as removed + newly added.
        var unmatchedByExternalId = existingByKey
            .Where(kvp => !detectedKeys.Contains(kvp.Key) && !string.IsNullOrWhiteSpace(kvp.Value.ExternalId))
            .GroupBy(kvp => kvp.Value.ExternalId!, StringComparer.Ordinal)
            .ToDictionary(group => group.Key, group => group.First().Value, StringComparer.Ordinal);

        // Reference equality tracks the exact rows claimed through the ExternalId fallback. Their
        // old key is not among the detected keys, so without this set the removal step would
        // delete them.
        var rekeyed = new HashSet<LocalGame>(ReferenceEqualityComparer.Instance);

        foreach (var (key, incoming) in detectedByKey)
        {
            ct.ThrowIfCancellationRequested();

            // Example: a stored row keyed F:C:\Games\A has ExternalId 42, and a detection arrives
            // at D:\Games\A with ExternalId 42. The new key is not in existingByKey, but 42 is in
            // unmatchedByExternalId. Remove hands over that row and makes sure a second detection
            // cannot claim it, and the row is rewritten with the new path instead of being deleted
            // and re-created.
            if (existingByKey.TryGetValue(key, out var updated) ||
                (incoming.ExternalId is not null &&
                 unmatchedByExternalId.Remove(incoming.ExternalId, out updated) &&
                 rekeyed.Add(updated)))
            {
                // On an exact key match, ExternalId is overwritten with the incoming value, even
                // when that value is null.
                updated.Name = incoming.Name.Trim();
                updated.FilePath = incoming.FilePath;
                updated.ExternalId = incoming.ExternalId;
                updated.UpdatedDate = DateTime.UtcNow;
                await _repository.UpdateModelAsync(updated);
                continue;
            }

            var created = new LocalGame
            {
                AccountId = accountId,
                ProfileId = profileId,
                Name = incoming.Name.Trim(),
                FilePath = incoming.FilePath,
                ExternalId = incoming.ExternalId,
                Platform = platform,
                CreatedDate = DateTime.UtcNow,
                UpdatedDate = DateTime.UtcNow
            };

            await _repository.CreateModelAsync(created);
        }

        // Removes rows whose key was not detected and that no detection claimed by ExternalId,
        // such as games that disappeared or rows with no usable key.
        var toRemove = existingByKey
            .Where(kvp => !detectedKeys.Contains(kvp.Key) && !rekeyed.Contains(kvp.Value))
            .Select(kvp => kvp.Value)
            .ToList();

        ct.ThrowIfCancellationRequested();
        if (toRemove.Count > 0)
        {
            await _repository.RemoveRangeAsync(toRemove);
        }
    }

    /// <summary>
    /// Path takes precedence over ExternalId. The F:, E: and N: prefixes stop a path from colliding
    /// with an ExternalId that has the same text. With neither, a fresh Guid makes the key unique,
    /// so two such detections stay separate and are each created.
    /// </summary>
    private static string BuildLocalGameMatchKey(string? filePath, string? externalId)
    {
        if (!string.IsNullOrWhiteSpace(filePath))
        {
            return $"F:{filePath}";
        }

        if (!string.IsNullOrWhiteSpace(externalId))
        {
            return $"E:{externalId}";
        }

        return $"N:{Guid.NewGuid()}";
    }

    /// <summary>
    /// Returns null for blank input. A path that is already cached comes back normalized. Otherwise
    /// the result of CacheFileAsync is used, falling back to the normalized source path when that
    /// returns null.
    /// </summary>
    private async Task<string?> CacheAssetFullPathAsync(string? path, CancellationToken ct)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }

        var normalized = NormalizePath(path);
        if (string.IsNullOrWhiteSpace(normalized))
        {
            return null;
        }

        if (_fileCacheService.IsInCache(normalized))
        {
            return normalized;
        }

        return await _fileCacheService.CacheFileAsync(normalized, LocalGameAssetsBucket, false, ct) ?? normalized;
    }

    /// <summary>
    /// Each artwork property is replaced in sequence with its cached path, or with null when it was
    /// blank.
    /// </summary>
    private async Task CacheLocalGameAssetsAsync(LocalGame entity, CancellationToken ct)
    {
        entity.CoverFilePath = await CacheAssetFullPathAsync(entity.CoverFilePath, ct);
        entity.BackgroundFilePath = await CacheAssetFullPathAsync(entity.BackgroundFilePath, ct);
        entity.BackgroundTitleCardFilePath = await CacheAssetFullPathAsync(entity.BackgroundTitleCardFilePath, ct);
        entity.IconFilePath = await CacheAssetFullPathAsync(entity.IconFilePath, ct);
    }

    private async Task SyncMediaAsync(
        ICollection<LocalGameMedium> existing,
        IEnumerable<LocalGameMediumUpsert>? incoming,
        CancellationToken ct)
    {
        // A null list is treated as empty, so every existing medium is removed.
        incoming ??= [];

        // Cache each incoming medium before reconciling so the
        // persisted Medium column carries the path returned by IFileCacheService.
        var incomingList = new List<LocalGameMediumUpsert>();
        foreach (var m in incoming)
        {
            ct.ThrowIfCancellationRequested();

            // A blank type defaults to Image before keying, so an existing Image medium can still
            // match it.
            var mediumType = string.IsNullOrWhiteSpace(m.MediumType) ? "Image" : m.MediumType.Trim();

            var cachedMedium = await CacheAssetFullPathAsync(m.Medium, ct);
            var cachedThumbnail = await CacheAssetFullPathAsync(m.VideoThumbnail, ct);

            incomingList.Add(m with
            {
                MediumType = mediumType,
                Medium = cachedMedium,
                VideoThumbnail = cachedThumbnail
            });
        }

        // Incoming entries with equal keys collapse to the first one.
        var incomingByKey = incomingList
            .GroupBy(m => BuildMediumMatchKey(m.Id, m.MediumType, m.Medium, m.VideoThumbnail), StringComparer.Ordinal)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);

        var existingByKey = existing.ToDictionary(
            m => BuildMediumMatchKey(m.Id, m.MediumType, m.Medium, m.VideoThumbnail),
            m => m,
            StringComparer.Ordinal);

        foreach (var (key, m) in incomingByKey)
        {
            // Items are matched on the persisted Id when the request carries one, otherwise on
            // type, medium and thumbnail. Unmatched entries are added without an Id set here.
            if (existingByKey.TryGetValue(key, out var updated))
            {
                updated.MediumType = m.MediumType;
                updated.Medium = m.Medium;
                updated.VideoThumbnail = m.VideoThumbnail;
                updated.SortOrder = m.SortOrder;
                updated.UpdatedDate = DateTime.UtcNow;
            }
            else
            {
                existing.Add(new LocalGameMedium
                {
                    MediumType = m.MediumType,
                    Medium = m.Medium,
                    VideoThumbnail = m.VideoThumbnail,
                    SortOrder = m.SortOrder,
                    CreatedDate = DateTime.UtcNow,
                    UpdatedDate = DateTime.UtcNow
                });
            }
        }

        // Remove media that the caller no longer wants. We match on persisted id when present,
        // otherwise fall back to (MediumType, Medium, VideoThumbnail).
        var keepKeys = incomingByKey.Keys.ToHashSet(StringComparer.Ordinal);
        // ToList snapshots the items to delete before mutating the collection, which cannot be
        // changed while it is being enumerated.
        var toRemove = existing
            .Where(m => !keepKeys.Contains(BuildMediumMatchKey(m.Id, m.MediumType, m.Medium, m.VideoThumbnail)))
            .ToList();
        foreach (var m in toRemove)
        {
            existing.Remove(m);
        }
    }

    /// <summary>
    /// A null or empty Guid falls back to the content key. Example: no Id, Video, /m.mp4, no
    /// thumbnail gives K:Video|/m.mp4|.
    /// </summary>
    private static string BuildMediumMatchKey(Guid? id, string? mediumType, string? medium, string? videoThumbnail)
    {
        if (id is { } value && value != Guid.Empty)
        {
            return $"I:{value}";
        }

        return $"K:{mediumType}|{medium ?? ""}|{videoThumbnail ?? ""}";
    }

    /// <summary>
    /// The expression references the session object rather than copying AccountId and ProfileId
    /// into constants.
    /// </summary>
    private Expression<Func<LocalGame, bool>> InCurrentScope()
    {
        return g => g.AccountId == _userSession.AccountId && g.ProfileId == _userSession.ProfileId;
    }

    private Expression<Func<LocalGame, bool>> InCurrentScope(Guid id)
    {
        return g => g.AccountId == _userSession.AccountId && g.ProfileId == _userSession.ProfileId && g.Id == id;
    }

    /// <summary>
    /// Works as a set: duplicate ids and ids of zero or less are dropped, missing ids are added,
    /// and unlisted ones are removed. A null list clears all genres.
    /// </summary>
    private static void SyncGenres(ICollection<LocalGameGenre> existing, IReadOnlyCollection<long>? incoming)
    {
        incoming ??= [];
        var incomingSet = incoming.Where(id => id > 0).ToHashSet();
        var existingSet = existing.Select(g => g.GenreId).ToHashSet();

        foreach (var id in incomingSet)
        {
            if (!existingSet.Contains(id))
            {
                existing.Add(new LocalGameGenre
                {
                    GenreId = id,
                    CreatedDate = DateTime.UtcNow,
                    UpdatedDate = DateTime.UtcNow
                });
            }
        }

        var toRemove = existing.Where(g => !incomingSet.Contains(g.GenreId)).ToList();
        foreach (var g in toRemove)
        {
            existing.Remove(g);
        }
    }

    /// <summary>
    /// Matching is case-insensitive after trimming. Example: Foo, foo and " Bar" become Foo
    /// (SortOrder 0) and Bar (SortOrder 1). An existing FOO is matched and renamed Foo through
    /// apply. Existing items that differ only by case make ToDictionary throw.
    /// </summary>
    private static void SyncNamedValues<TEntity>(
        ICollection<TEntity> existing,
        IReadOnlyCollection<string>? incoming,
        Action<TEntity, string, int> apply,
        Func<TEntity, string> valueSelector)
        where TEntity : LormeDor.Domain.Models.Abstractions.TrackedEntityBase, new()
    {
        incoming ??= [];
        var normalized = incoming
            .Where(x => !string.IsNullOrWhiteSpace(x))
            .Select(x => x.Trim())
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();

        var existingByValue = existing.ToDictionary(
            valueSelector,
            x => x,
            StringComparer.OrdinalIgnoreCase);

        // The index in the de-duplicated list is written as SortOrder, so request order is
        // preserved.
        for (var sortOrder = 0; sortOrder < normalized.Count; sortOrder++)
        {
            var value = normalized[sortOrder];
            if (existingByValue.TryGetValue(value, out var entity))
            {
                apply(entity, value, sortOrder);
                entity.UpdatedDate = DateTime.UtcNow;
            }
            else
            {
                var created = new TEntity
                {
                    CreatedDate = DateTime.UtcNow,
                    UpdatedDate = DateTime.UtcNow
                };

                apply(created, value, sortOrder);
                existing.Add(created);
            }
        }

        var keep = normalized.ToHashSet(StringComparer.OrdinalIgnoreCase);
        // Uses the value after apply ran, so renamed items still match keep and are retained.
        var toRemove = existing.Where(x => !keep.Contains(valueSelector(x))).ToList();
        foreach (var item in toRemove)
        {
            existing.Remove(item);
        }
    }

    /// <summary>
    /// Name is required. The file path is optional, but when given it must exist; it is checked
    /// before normalization, so a relative path resolves against the current directory.
    /// </summary>
    private static void Validate(string name, string? filePath)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("Name is required.", nameof(name));
        }

        if (!string.IsNullOrWhiteSpace(filePath) && !File.Exists(filePath))
        {
            throw new FileNotFoundException("Selected file does not exist.", filePath);
        }
    }

    /// <summary>
    /// Blank input becomes null. Path.GetFullPath resolves relative segments against the current
    /// directory. If it throws on a malformed path, the original string is kept instead of failing
    /// the operation.
    /// </summary>
    private static string? NormalizePath(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }

        try
        {
            return Path.GetFullPath(path);
        }
        catch
        {
            return path;
        }
    }

    /// <summary>
    /// Each lambda has its own parameter object, so both bodies are rebound to one shared parameter
    /// before AndAlso. Otherwise the result would reference a parameter that does not belong to the
    /// new lambda. A null right side returns left unchanged.
    /// </summary>
    private static Expression<Func<T, bool>> CombineAnd<T>(
        Expression<Func<T, bool>> left,
        Expression<Func<T, bool>>? right)
    {
        if (right is null)
        {
            return left;
        }

        var parameter = Expression.Parameter(typeof(T), "x");
        var leftBody = new ReplaceParameterVisitor(left.Parameters[0], parameter).Visit(left.Body)!;
        var rightBody = new ReplaceParameterVisitor(right.Parameters[0], parameter).Visit(right.Body)!;

        return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(leftBody, rightBody), parameter);
    }

    /// <summary>
    /// Swaps one parameter node, compared by reference, for another throughout an expression tree.
    /// </summary>
    private sealed class ReplaceParameterVisitor : ExpressionVisitor
    {
        private readonly ParameterExpression _oldParameter;
        private readonly ParameterExpression _newParameter;

        public ReplaceParameterVisitor(ParameterExpression oldParameter, ParameterExpression newParameter)
        {
            _oldParameter = oldParameter;
            _newParameter = newParameter;
        }

        protected override Expression VisitParameter(ParameterExpression node)
        {
            return node == _oldParameter ? _newParameter : base.VisitParameter(node);
        }
    }
}
