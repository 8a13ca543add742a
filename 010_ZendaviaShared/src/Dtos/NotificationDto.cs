using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos;

/// <summary>
/// A notification of an account role, as the v1 notification routes return it.
/// </summary>
public class NotificationDto
{
    public long Id { get; set; }
    public NotificationCategory Category { get; set; }
    public string? Message { get; set; }
    public bool Read { get; set; }
    public DateTime CreatedDate { get; set; }
}
