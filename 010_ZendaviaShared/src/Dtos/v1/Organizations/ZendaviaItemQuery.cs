/*
 * Lookup filter: required item type, optional parent and category ids, and a language id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class ZendaviaItemQuery
{
    public required string ItemType { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    public long? CategoryProductId { get; set; }
    public long LanguageId { get; set; }
}
