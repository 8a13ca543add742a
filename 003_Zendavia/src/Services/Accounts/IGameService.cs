/*
 * Game actions on the account: toggle favorite, hidden and metadata flags, choose a default
 * source, install from a source and list continue-exploring entries.
 */
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using LormeDor.Domain.Models;

namespace Zendavia.Services.Accounts;

public interface IGameService
{
    Task ToggleFavorited(long gameId);
    Task ToggleHidden(long gameId);

    Task SetInventoryGameDefaultSource(LibraryType libraryType, InventoryGameSource source);
    /// <summary>
    /// Returns an account product build DTO for the given source.
    /// </summary>
    Task<AccountProductBuildDto> Install(InventoryGameSource source);

    Task<List<AccountProductHistoryGame>> GetAllContinueExploring();

    Task ToggleGameMetaDataBoolean(LibraryType libraryType, long id, GameMetadataBoolean metadataBoolean);
}
