/*
 * Response holding a single optional integration URL.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CreateAccountRoleIntegrationResponseDto
{
    public string? IntegrationUrl { get; set; }
}
