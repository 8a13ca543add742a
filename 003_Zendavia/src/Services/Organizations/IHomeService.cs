/*
 * Provides home data for an organization: its store games, where the organization id may be null,
 * and the recently played inventory game.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Models.Stores;

namespace Zendavia.Services.Organizations;

public interface IHomeService
{
    Task<List<StoreGameSummary>> GetOrganizationGames(long? organizationId);

    Task<InventoryGame> GetRecentlyPlayed(long organizationId);
}
