/*
 * Updates an account role's profile text, uploads its icon and deletes it through the accounts API
 * client. Each method identifies the role with an AccountRoleRequestDto built from its
 * organization id and role value. Update and UploadIcon write the server's results back onto the
 * role object passed in, so callers see the changes on that same instance.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using Refit;

namespace Zendavia.Services.Accounts;

public class AccountRoleService : ZendaviaServiceBase, IAccountRoleService
{
    private readonly IMapper _mapper;
    private readonly IAccountsApiClient _accountsApiClient;

    /// <summary>
    /// Initializes a new instance of the <see cref="AccountRoleService"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    /// <param name="mapper">The mapper.</param>
    /// <param name="accountsApiClient">The accounts API client.</param>
    public AccountRoleService(ILogger<AccountRoleService> logger, IMapper mapper, IAccountsApiClient accountsApiClient) : base(logger)
    {
        _mapper = mapper;
        _accountsApiClient = accountsApiClient;
    }
    
    public async Task<bool> Update(AccountRole role, string displayName, string biography)
    {
        // A role with no OrganizationMember sends a null OrganizationId, so the request identifies
        // the role by its role value alone.
        var accountRoleRequestDto = new AccountRoleRequestDto
        {
            OrganizationId = role.OrganizationMember?.OrganizationId,
            Role = role.Role
        };
        var updateDto = new UpdateAccountRoleDto
        {
            DisplayName = displayName,
            Biography = biography,
        };

        var updateResponse = await _accountsApiClient.UpdateAccountRole(updateDto, accountRoleRequestDto);
        
        if (updateResponse.IsSuccessStatusCode && updateResponse.Content is not null)
        {
            // Mapster maps the returned DTO onto the existing role in place rather than creating a
            // new object; a success with an empty body leaves the role unchanged but still returns
            // true.
            _mapper.Map(updateResponse.Content, role);
        }

        return updateResponse.IsSuccessStatusCode;
    }

    public async Task UploadIcon(AccountRole role, FileUpload fileUpload)
    {
        var accountRoleRequestDto = new AccountRoleRequestDto
        {
            OrganizationId = role.OrganizationMember?.OrganizationId,
            Role = role.Role
        };

        // The uploaded bytes are wrapped in a memory stream that is disposed when the method ends,
        // after the awaited upload has finished.
        using var fileStream = new MemoryStream(fileUpload.File);
        var streamPart = new StreamPart(fileStream, "FileName", fileUpload.Type, null);
        var avatarResponseDto = await _accountsApiClient.UploadAccountRoleIcon(accountRoleRequestDto, streamPart);
        if (avatarResponseDto != null && avatarResponseDto.IsSuccessStatusCode && avatarResponseDto.Content is not null)
        {
            // Only the stored file name is kept; a failed upload leaves Icon as it was and is not
            // reported to the caller.
            role.Icon = avatarResponseDto.Content.FileName;
        }
    }

    public async Task<bool> DeleteIcon(AccountRole role)
    {
        var accountRoleRequestDto = new AccountRoleRequestDto
        {
            OrganizationId = role.OrganizationMember?.OrganizationId,
            Role = role.Role
        };
        
        var response = await _accountsApiClient.DeleteAccountRoleIcon(accountRoleRequestDto);

        return response.IsSuccessStatusCode;
    }
}
