/*
 * Links a file to another mod by id, with an integer relation kind.
 */
namespace Zendavia.Shared.Dtos.Curseforge;

public class CurseforgeFileDependencyDto
{
    public long ModId { get; set; }
    public int RelationType { get; set; }
}
