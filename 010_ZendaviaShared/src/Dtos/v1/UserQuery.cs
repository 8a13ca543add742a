using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Filters users by relationship status and search text.
/// </summary>
public class UserQuery
{
    public List<UserRelationshipStatus> Statuses { get; set; } = new List<UserRelationshipStatus>();
    public string Search { get; set; } = string.Empty;
    
    /// <summary>
    /// Converts the search query to a URL parameter string.
    /// </summary>
    /// <returns>A URL-encoded query string (without leading '?')</returns>
    public override string ToString()
    {
        var parameters = new List<string>();
        
        if (Statuses.Count > 0)
        {
            // Each status repeats the Statuses key, giving the enum name for each, such as
            // Statuses=A&Statuses=B.
            parameters.AddRange(Statuses.Select(s => $"Statuses={s}"));
        }
        
        // An empty search is left out.
        if (!string.IsNullOrEmpty(Search))
        {
            parameters.Add($"search={Uri.EscapeDataString(Search)}");
        }
        
        // The parts are joined by '&'; with no filters the result is empty.
        return string.Join("&", parameters);
    }
}
