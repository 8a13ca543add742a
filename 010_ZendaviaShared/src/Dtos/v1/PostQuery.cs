/*
 * Holds a post-type flag filter and four opt-in flags, and renders them as a query string.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class PostQuery
{
    /// <summary>
    /// Defaults to all seven listed post types combined with bitwise OR, so an untouched query asks
    /// for every one of them.
    /// </summary>
    public PostType PostTypeFilter { get; set; } =
        PostType.Text | PostType.Image | PostType.Video |
        PostType.Audio | PostType.Poll | PostType.LiveStream | PostType.Link;

    public bool SubscribedOnly   { get; set; }
    public bool UnsubscribedOnly { get; set; }
    public bool FavoriteOnly     { get; set; }
    public bool FollowedOnly     { get; set; }

    public override string ToString()
    {
        var parts = new List<string>();
        // The filter is sent as its combined integer value and left out only when no flag is set.
        // The true boolean flags follow in a fixed order, joined by '&'.
        if (PostTypeFilter != 0)
            parts.Add($"postTypeFilter={(int)PostTypeFilter}");
        if (SubscribedOnly)   parts.Add("subscribedOnly=true");
        if (UnsubscribedOnly) parts.Add("unsubscribedOnly=true");
        if (FavoriteOnly)     parts.Add("favoriteOnly=true");
        if (FollowedOnly)     parts.Add("followedOnly=true");
        return string.Join("&", parts);
    }
}
