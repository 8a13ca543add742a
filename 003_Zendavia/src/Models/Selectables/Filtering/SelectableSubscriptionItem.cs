/*
 * Pairs the base class's toggleable selection with a subscription service id, which is optional,
 * defaults to zero and stays settable.
 */
using Zendavia.Models.Selectables;

namespace Zendavia.Models.Selectables.Filtering;

public class SelectableSubscriptionItem : SelectableItemBase
{
    #region Properties

    /// <summary>
    /// Subscription service id.
    /// </summary>
    public long SubscriptionServiceId { get; set; }
    #endregion
}
