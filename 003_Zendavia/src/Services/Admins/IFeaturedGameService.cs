/*
 * Searches store games by name and lists featured games; FeatureGame is aliased so that it
 * resolves to the admin model even though the stores namespace is imported.
 */
using Zendavia.Models.Admins;
using Zendavia.Models.Stores;
using System.Collections.Generic;
using System.Threading.Tasks;
using FeatureGame = Zendavia.Models.Admins.FeatureGame;

namespace Zendavia.Services.Admins;

public interface IFeaturedGameService
{
    Task<List<StoreGameSummary>> SearchGameByGameName(string searchedGame);

    Task<List<FeatureGame>> GetFeaturedGamesAsync();
}
