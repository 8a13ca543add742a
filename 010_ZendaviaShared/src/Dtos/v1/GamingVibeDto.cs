/*
 * A named vibe with an integer Power value, plus the DtoBase members.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GamingVibeDto : DtoBase
{
    public int Power { get; set; }

    public required string Name { get; set; }
}
