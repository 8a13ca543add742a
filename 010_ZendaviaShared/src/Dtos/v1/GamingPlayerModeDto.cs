/*
 * A named player mode carried on top of the DtoBase members.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GamingPlayerModeDto : DtoBase
{
    public required string Name { get; set; }
}
