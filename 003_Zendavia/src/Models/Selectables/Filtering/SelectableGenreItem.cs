/*
 * Pairs the base class's toggleable selection with one gaming genre, which must be set at
 * creation.
 */
using Zendavia.Models.Selectables;

namespace Zendavia.Models.Selectables.Filtering;

public class SelectableGenreItem : SelectableItemBase
{
    #region Properties

    /// <summary>
    /// Game genre.
    /// </summary>
    public required GamingGenre Genre { get; init; }
    #endregion
}
