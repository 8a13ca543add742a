/*
 * Install data for one mod file. Source defaults to a fixed string unless it is set.
 */
namespace Zendavia.Shared.Dtos.v1.Gamers.Mods;

public class GameModInstallInfoDto
{
    public long AddonId { get; set; }

    public long FileId { get; set; }

    public string InstallUri { get; set; }

    public string Source { get; set; } = "cf_website";
}
