/*
 * One subscriber row with role id, display name, tier name, decimal price, timestamps, and active
 * and new flags.
 */
namespace Zendavia.Shared.Dtos.v1.Kreators;

public class KreatorSubscriberDto
{
    public long RoleId { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public string TierName { get; set; } = string.Empty;
    public decimal Price { get; set; } = 0.00m;
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public bool Active { get; set; }
    public bool IsNew { get; set; }
}
