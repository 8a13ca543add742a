/*
 * Contract for the user's game library held in memory. It loads once, refreshes the whole library
 * or a single game by id, and exposes the games and their count. It filters them by a filter DTO
 * together with search text or a single game. It toggles per-game metadata flags and sets a game's
 * default source. LibraryLoaded and GameUpdated, which carries the long game id, report changes.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums.Filters;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.Stores;

public interface ILibraryStore
{
    int Count { get; }
    IReadOnlyList<InventoryGame> Games { get; }
    bool TryGetFreshSession(out CancellationToken sessionToken);
    event EventHandler LibraryLoaded;
    Task EnsureLoadedAsync();
    Task RefreshLibrary();
    Task RefreshAtId(long id);
    InventoryGame GetGameById(long id);
    void ApplyFilter(AccountGameFilterDto filter, string searchString);
    void ApplyFilter(AccountGameFilterDto filter, InventoryGame game);
    Task ToggleGameMetadataBoolean(long inventoryGameId, GameMetadataBoolean metadataBoolean);
    Task SetDefaultSourceAsync(long gameId, InventoryGameSource source);
    event EventHandler<long>? GameUpdated;
}
