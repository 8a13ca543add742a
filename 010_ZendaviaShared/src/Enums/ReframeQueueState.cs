namespace Zendavia.Shared.Enums;

/// <summary>
/// Queue states 0 to 4, with Pending as the default value.
/// </summary>
public enum ReframeQueueState
{
    Pending,
    Approved,
    Rejected,
    Pulled,
    Held
}
