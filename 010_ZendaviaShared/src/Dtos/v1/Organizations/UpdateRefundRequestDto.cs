/*
 * Refund decision: a settable status from the enums and an optional reason.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Organizations;

public class UpdateRefundRequestDto
{
    public SettableRefundRequestStatus Status { get; set; }
    public string? StatusReason { get; set; }
}
