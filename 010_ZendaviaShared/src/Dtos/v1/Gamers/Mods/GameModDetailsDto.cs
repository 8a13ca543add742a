/*
 * Full details of one mod: ids, links, latest version, download total and summary. It also has
 * author, category and screenshot lists that start empty, install info, and three timestamps that
 * keep their offsets.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameModDetailsDto
{
    public long Id { get; set; }

    public int GameId { get; set; }

    public string IconUrl { get; set; }

    public string Name { get; set; }

    public string Slug { get; set; }

    public string WebsiteUrl { get; set; }

    public string LatestVersion { get; set; }

    public long TotalDownloads { get; set; }

    public string Summary { get; set; }

    public List<GameModAuthorDto> Authors { get; set; } = new();

    public List<GameModCategoryDto> Categories { get; set; } = new();

    /// <summary>
    /// Has no initializer, so it stays null until it is set.
    /// </summary>
    public GameModInstallInfoDto InstallInfo { get; set; }

    public List<GameModeScreenshotDto> Screenshots { get; set; } = new();

    public DateTimeOffset DateCreated { get; set; }

    public DateTimeOffset DateModified { get; set; }

    public DateTimeOffset DateReleased { get; set; }
}
