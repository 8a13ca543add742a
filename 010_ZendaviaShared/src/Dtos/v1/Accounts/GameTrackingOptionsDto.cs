/*
 * Two flags for a game: bookmarked and wishlisted.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class GameTrackingOptionsDto
{
    public bool Bookmarked { get; set; }
    public bool Wishlisted { get; set; }
}
