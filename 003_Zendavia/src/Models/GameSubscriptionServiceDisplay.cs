using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Model that contains content, that can be distributed through subscriptions
/// </summary>
public class GameSubscriptionServiceDisplay:
    IZendaviaEntity
{
    /// <summary>
    /// Every member is required, so object initializers must set all six or compilation fails.
    /// </summary>
    public required long Id { get; set; }
    public required string DisplayName { get; set; }
    public required string InternalName { get; set; }
    public required long ProductSourceId { get; set; }
    public required string ProductSourceDisplayName { get; set; }
    /// <summary>
    /// Whether this subscription service is currently active.
    /// </summary>
    public required bool Active { get; set; }
}
