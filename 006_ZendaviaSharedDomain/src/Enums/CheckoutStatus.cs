//-:cnd:noEmit
namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// Tracks the lifecycle status of a checkout payment session or payment.
/// </summary>
public enum CheckoutStatus
{
    #region members

    /// <summary>Incomplete.</summary>
    Incomplete = 0,

    /// <summary>Abandoned.</summary>
    Abandoned = 1,

    /// <summary>Pending.</summary>
    Pending = 2,

    /// <summary>Complete.</summary>
    Complete = 3,

    /// <summary>Failed.</summary>
    Failed = 4,

    #endregion
}
