/*
 * Two mod summary lists, latest and popular, each of which starts empty.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameDetailsModsDto
{
    public List<GameModSummaryDto> LatestMods { get; set; } = new();

    public List<GameModSummaryDto> PopularMods { get; set; } = new();
}
