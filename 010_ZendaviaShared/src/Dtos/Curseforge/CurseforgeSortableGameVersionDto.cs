/*
 * Describes one game version in several string forms, together with its release date and a numeric
 * type id.
 */
namespace Zendavia.Shared.Dtos.Curseforge;

public class CurseforgeSortableGameVersionDto
{
    public string? GameVersionName { get; set; }
    public string? GameVersionPadded { get; set; }
    public string? GameVersion { get; set; }
    public DateTimeOffset GameVersionReleaseDate { get; set; }
    public int GameVersionTypeId { get; set; }
}
