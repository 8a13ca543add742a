/*
 * Lists, gets, creates and deletes account role integrations, each keyed by an integration type
 * string; Create returns a response DTO and Delete returns a success flag.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Accounts;

namespace Zendavia.Services.Accounts;

public interface IAccountRoleIntegrationService
{
    Task<List<AccountRoleIntegration>> GetAll();

    Task<AccountRoleIntegration> Get(string integrationtype);

    Task<CreateAccountRoleIntegrationResponseDto> Create(string integrationtype);

    Task<bool> Delete(string integrationtype);
}
