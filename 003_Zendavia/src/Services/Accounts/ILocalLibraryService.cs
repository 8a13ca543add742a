/*
 * Stores and queries locally known games. It offers paged reads, and create, update, delete and
 * lookup of one game by Guid. It also syncs detected games in bulk for one platform, and each call
 * accepts a cancellation token.
 */
using Zendavia.Models.Accounts;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums.Filters;
using LormeDor.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface ILocalLibraryService
{
    /// <summary>
    /// The predicate is an expression tree over LocalGame rather than a compiled delegate, so an
    /// implementation can inspect or translate it; it defaults to null.
    /// </summary>
    Task<LocalGamePageResult> GetPageAsync(
        PaginationQuery pagination,
        Expression<Func<LocalGame, bool>> predicate = null,
        CancellationToken ct = default);

    Task<LocalGame> AddAsync(LocalGameCreateRequest request, CancellationToken ct = default);
    Task UpdateAsync(Guid id, LocalGameUpdateRequest request, CancellationToken ct = default);
    Task DeleteAsync(Guid id, CancellationToken ct = default);
    Task<LocalGame> GetByIdAsync(Guid id, CancellationToken ct = default);
    /// <summary>
    /// Takes the detected games for a single platform per call.
    /// </summary>
    Task SyncDetectedGamesAsync(UnflaggedGamePlatformType platform, IEnumerable<LocalGameDetectedUpsert> detected, CancellationToken ct = default);
}
