/*
 * Plain game entity without change notification. SafeCover swaps in a bundled placeholder image
 * whenever Cover is null, so it never returns null.
 */
using Zendavia.Mvvm;

namespace Zendavia.Models;

public class PublicGame : IZendaviaEntity
{
    public long Id { get; set; }
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public ParentalRating? Rating { get; set; }

    #region Presentation Properties

    public string? SafeCover
    {
        get
        {
            // Only null gets the placeholder; an empty Cover string is returned as it is.
            if (Cover == null)
            {
                return "placeholder_game_cover.png";
            }
            return Cover;
        }
    }

    #endregion
}
