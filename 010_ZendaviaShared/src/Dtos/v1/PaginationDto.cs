/*
 * One page of items with its totals and page position. Empty() returns a new instance with zero
 * counts and an empty Items list on each call.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PaginationDto<T> where T: class
{
    public int TotalCount { get; set; }
    public int TotalPages { get; set; }
    public int Page { get; set; }
    public int PageSize { get; set; }
    public List<T> Items { get; set; } = new List<T>();
    
    public static PaginationDto<T> Empty() => new PaginationDto<T>();
}
