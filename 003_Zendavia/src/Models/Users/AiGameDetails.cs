/*
 * Extends the game details with summary values for display. These are the first three genres, tags
 * and vibes, flags for whether each list has entries, and whether the store page can be opened for
 * the active source.
 */
using Zendavia.Shared.Dtos.v1;
using System.Collections.Generic;
using System.Linq;

namespace Zendavia.Models.Users;

public class AiGameDetails : GameDetails
{
    public List<GamingGenreDto> TopGenres
    {
        get
        {
            // Sorts by ascending Power, so the lowest three Power values come out. A list shorter
            // than three gives fewer items. Each read builds a new list.
            return [.. Genres
                .OrderBy(g => g.Power)
                .Take(3)];
        }
    }
    public List<GamingTagDto> TopTags
    {
        get
        {
            // Tags keep their stored order, while genres and vibes are sorted.
            return [.. Tags.Take(3)];
        }
    }
    public List<GamingVibeDto> TopVibes
    {
        get
        {
            // Uses the same ascending Power order and three-item limit as TopGenres.
            return [.. Vibes
                .OrderBy(vib => vib.Power)
                .Take(3)];
        }
    }
    public bool HasGenres
    {
        get
        {
            return Genres.Count > 0;
        }
    }
    public bool HasTags
    {
        get
        {
            return Tags.Count > 0;
        }
    }
    public bool HasVibes
    {
        get
        {
            return Vibes.Count > 0;
        }
    }
    public bool CanGoToStorePage
    {
        get
        {
            // A null ActiveSource always gives false. A non-playable source qualifies, and the
            // Zendavia source additionally requires AvailableOnZendavia.
            return
                (ActiveSource != null && ActiveSource.InternalName == "Zendavia" && AvailableOnZendavia && !ActiveSource.Playable)
                || (ActiveSource != null && ActiveSource.InternalName != "Zendavia" && !ActiveSource.Playable);
        }
    }
}
