namespace Zendavia.Shared.Dtos.v1;
#nullable disable

/// <summary>
/// Nullable annotations are off here, so the required strings carry no compile-time null check.
/// </summary>
public class GameSubscriptionServiceInfoDto
{
    public required long Id { get; set; }

    /// <summary>
    /// Product display name.
    /// </summary>
    public required string DisplayName { get; set; }

    public required string InternalName { get; set; }

    /// <summary>
    /// Product source ID.
    /// </summary>
    public required long ProductSourceId { get; set; }

    /// <summary>
    /// Product source display name.
    /// </summary>
    public required string ProductSourceDisplayName { get; set; }
}
