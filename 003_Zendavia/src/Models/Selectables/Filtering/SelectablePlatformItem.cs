/*
 * Pairs the base class's toggleable selection with one UnflaggedGamePlatformType value, which must
 * be set at creation and cannot change.
 */
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Models.Selectables.Filtering;

public class SelectablePlatformItem : SelectableItemBase
{
    #region Properties

    /// <summary>
    /// Platform.
    /// </summary>
    public required UnflaggedGamePlatformType Platform { get; init; }
    #endregion
}
