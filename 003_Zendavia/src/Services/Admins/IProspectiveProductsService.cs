/*
 * Lets admins review prospective products of two kinds: external products and external provider
 * products. Each kind has paged and search reads, and three decisions: deny, accept as a new game,
 * or accept as an existing game given its id.
 */
using Zendavia.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IProspectiveProductsService
{
    Task<List<ProspectiveExternalProduct>> GetGames(PaginationFilter paginationFilter);
    Task<List<ProspectiveExternalProduct>> SearchGames(string search);
    Task<List<ProspectiveExternalProviderProduct>> GetProviderGames(PaginationFilter paginationFilter);
    Task<List<ProspectiveExternalProviderProduct>> SearchProviderGames(string search);

    Task<bool> Deny(ProspectiveExternalProduct game);
    Task<bool> AcceptNew(ProspectiveExternalProduct game);
    Task<bool> AcceptExisting(ProspectiveExternalProduct game, long gameId);

    Task<bool> Deny(ProspectiveExternalProviderProduct game);
    Task<bool> AcceptNew(ProspectiveExternalProviderProduct game);
    Task<bool> AcceptExisting(ProspectiveExternalProviderProduct game, long gameId);
}
