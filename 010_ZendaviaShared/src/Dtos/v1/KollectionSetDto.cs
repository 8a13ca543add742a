/*
 * Groups named collections into a set that has an optional update date and a background colour
 * packed into one ARGB integer.
 */
namespace Zendavia.Shared.Dtos.v1;

public class KollectionSetDto : DtoBase
{
    public required string Name { get; set; }

    public int BackgroundColorArgb { get; set; }

    public DateTime? UpdatedDate { get; set; }

    public List<KollectionDto> Kollections { get; set; } = new();
}
