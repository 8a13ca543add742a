/*
 * A registration summary that holds only the organization email.
 */
using System.Security.Principal;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class KreatorRegistrationSummaryDto
{
    public required string OrganizationEmail { get; set; }
}
