/*
 * A patch with its creation date; the version and file must be set.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PatchDto
{
    public required string Version { get; set; }
    
    public DateTime CreatedDate { get; set; }
    
    public required string File { get; set; }
}
