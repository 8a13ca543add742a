/*
 * Lists a collection by name, sort order and variant, with enabled, featured, ZendaviaPlus and
 * trending flags that default to false.
 */
namespace Zendavia.Shared.Dtos.v1;
#nullable disable

public class KollectionListDto : DtoBase
{
    public required string Name { get; set; }
    
    public long SortOrder { get; set; }
    
    public long Variant { get; set; }
    
    public bool Enabled { get; set; }
    
    public bool Featured { get; set; }
    
    public bool ZendaviaPlus { get; set; }
    
    public bool Trending { get; set; }
}
