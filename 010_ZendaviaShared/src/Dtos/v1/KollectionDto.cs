/*
 * A named, sortable collection with a variant number and its games; Name starts empty and Games
 * starts as an empty list.
 */
namespace Zendavia.Shared.Dtos.v1;

public class KollectionDto : DtoBase
{
    public string Name { get; set; } = string.Empty;

    public long SortOrder { get; set; }

    public long Variant { get; set; }

    public List<KollectionGameDto> Games { get; set; } = new();
}
