/*
 * Pairs a version with the last version; both must be set.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PatchUpdateDto
{
    public required string Version { get; set; }
    
    public required string LastVersion { get; set; }
}
