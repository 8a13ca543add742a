/*
 * Carries paging parameters for both page-number paging and keyset paging by last seen value, date
 * or ID, and renders them as a URL query string.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PaginationQuery
{
    // legacy/classic pagination
    public PaginationQuery()
    {
        // Starts at page 1 with 100 items per page.
        PageNumber = 1; PageSize = 100;
    }

    /// <summary>
    /// A page number of 0 or below becomes 1, and a page size of 0 or below or above 100 becomes
    /// 100. For example, (0, 250) gives page 1 with size 100, while (3, 20) is kept as is. The
    /// setters are public, so these limits apply only to values passed here.
    /// </summary>
    public PaginationQuery(int pageNumber, int pageSize)
    {
        PageNumber = pageNumber <= 0 ? 1 : pageNumber;
        PageSize = pageSize > 100 || pageSize <= 0 ? 100 : pageSize;
    }

    public int PageNumber { get; set; }
    public int PageSize { get; set; }

    // new keyset pagination support
    public string LastSeenValue { get; set; } = string.Empty;
    public DateTime? LastSeenDate { get; set; }
    public long? LastSeenId { get; set; }
    public string? OrderByColumn { get; set; }
    public bool Ascending { get; set; }
    public int TotalPages { get; set; }
    public int TotalCount { get; set; }

    /// <summary>
    /// Converts pagination query parameters to URL query string parameters.
    /// </summary>
    /// <returns>A query string with pagination parameters (without leading '?')</returns>
    public override string ToString()
    {
        var parts = new List<string>();
        
        if (PageNumber > 0)
            parts.Add($"pageNumber={PageNumber}");
            
        if (PageSize > 0)
            parts.Add($"pageSize={PageSize}");
            
        if (!string.IsNullOrEmpty(LastSeenValue))
            parts.Add($"lastSeenValue={Uri.EscapeDataString(LastSeenValue)}");
            
        // Uses the round-trip "O" format, so the full date and time, including fractional seconds,
        // is written.
        if (LastSeenDate.HasValue)
            parts.Add($"lastSeenDate={LastSeenDate.Value:O}");
            
        if (LastSeenId.HasValue)
            parts.Add($"lastSeenId={LastSeenId}");
            
        if (!string.IsNullOrEmpty(OrderByColumn))
            parts.Add($"orderByColumn={Uri.EscapeDataString(OrderByColumn)}");
            
        // Ascending is always written, even when false, so the result is never empty. The defaults
        // give "pageNumber=1&pageSize=100&ascending=false". TotalPages and TotalCount are never
        // written.
        parts.Add($"ascending={Ascending.ToString().ToLower()}");
        
        return string.Join("&", parts);
    }
}
