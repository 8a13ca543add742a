/*
 * Compact mod entry for lists. Unlike the details form, Author is a single string, and there are
 * no categories, screenshots or dates.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameModSummaryDto
{
    public long Id { get; set; }

    public string IconUrl { get; set; }

    public string Name { get; set; }

    public string WebsiteUrl { get; set; }

    public string LatestVersion { get; set; }

    public string Author { get; set; }

    public long TotalDownloads { get; set; }

    public GameModInstallInfoDto InstallInfo { get; set; }
}
