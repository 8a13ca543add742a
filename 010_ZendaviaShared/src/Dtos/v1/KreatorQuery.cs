/*
 * Holds four opt-in filter flags and renders them as a query string.
 */
namespace Zendavia.Shared.Dtos.v1;

public class KreatorQuery
{
    public bool FollowedOnly    { get; set; }
    public bool FavoriteOnly    { get; set; }
    public bool SubscribedOnly  { get; set; }
    public bool UnsubscribedOnly{ get; set; }

    /// <summary>
    /// Writes only the flags that are true, joined by '&amp;' with no leading '?'. Setting
    /// FollowedOnly and SubscribedOnly gives "followedOnly=true&amp;subscribedOnly=true", and
    /// setting none gives an empty string.
    /// </summary>
    public override string ToString()
    {
        var parts = new List<string>();
        if (FollowedOnly)     parts.Add("followedOnly=true");
        if (FavoriteOnly)     parts.Add("favoriteOnly=true");
        if (SubscribedOnly)   parts.Add("subscribedOnly=true");
        if (UnsubscribedOnly) parts.Add("unsubscribedOnly=true");
        return string.Join("&", parts);
    }
}
