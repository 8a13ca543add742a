/*
 * Input for a new Kollection list. Unlike the admin view, it has no mobile or trending flag and no
 * game count.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class CreateKollectionListDto
{
    public required string Name { get; set; }
    public long SortOrder { get; set; }
    public long Variant { get; set; }
    public bool Enabled { get; set; }
    public bool Featured { get; set; }
    public bool ZendaviaPlus { get; set; }
}
