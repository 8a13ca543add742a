/*
 * Library access for one LibraryType: fetch one or all inventory games, manage saved and suggested
 * account game filters by filter type, and stream games in batches.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Abstractions;

public interface ILibraryService
{
    LibraryType LibraryType { get; }

    Task<InventoryGame> GetLibraryGameAtIdWithoutSideEffects(long id);

    Task<List<InventoryGame>> GetAllLibraryGamesWithoutSideEffects(CancellationToken cancellationToken = default);

    Task<List<AccountGameFilterDto>> GetAccountGameFiltersAsync(string filterType);

    Task<List<AccountGameFilterDto>> GetSuggestedLibraryFilter(string filterType);

    Task<AccountGameFilterDto> SaveLibraryFilterAsync(AccountGameFilterDto entity);

    Task<bool> DeleteLibraryFilterAsync(AccountGameFilterDto entity);

    /// <summary>
    /// Consumed with await foreach; each item pairs a batch list with its batch size, total size
    /// and total count.
    /// </summary>
    IAsyncEnumerable<(List<InventoryGame> batch, int batchSize, int totalSize, int totalCount)> StreamLibraryGamesAsync();
}
