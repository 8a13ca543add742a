/*
 * Updates a role's display name and biography, and uploads or deletes its icon.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services.Accounts;

public interface IAccountRoleService
{
    Task<bool> Update(AccountRole role, string displayName, string biography);

    Task UploadIcon(AccountRole role, FileUpload fileUpload);

    Task<bool> DeleteIcon(AccountRole role);
}
