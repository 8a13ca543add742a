/*
 * A named genre with an integer Power value, plus the DtoBase members.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GamingGenreDto : DtoBase
{
    public int Power { get; set; }
    
    public required string Name { get; set; }
}
