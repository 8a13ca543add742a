/*
 * Pairs the base class's toggleable selection with one GameMetadataBoolean value, which must be
 * set at creation and cannot change.
 */
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Models.Selectables.Filtering;

public class SelectableMetadataItem : SelectableItemBase
{
    #region Properties

    /// <summary>
    /// Metadata.
    /// </summary>
    public required GameMetadataBoolean Metadata { get; init; }
    #endregion
}
