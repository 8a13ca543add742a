/*
 * A named tag carried on top of the DtoBase members.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GamingTagDto : DtoBase
{
    public required string Name { get; set; }
}
