/*
 * Links an account to a game subscription service source, requiring both the source id and the
 * active flag.
 */
using Zendavia.Shared.Contracts;

namespace Zendavia.Shared.Dtos.v1.SuperDevelopers;

public class AccountGameSubscriptionServiceDto
{
    public required long GameSubscriptionServiceSourceId { get; set; }
    public required bool IsActive { get; set; }
}
