/*
 * Links an account role id to a required integration type and an optional external id.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountRoleIntegrationDto : DtoBase
{
    public long AccountRoleId { get; set; }
    public required string IntegrationType { get; set; }
    public string? ExternalId { get; set; }
}
