/*
 * Creates an account product history entry, returning the created entry, and deletes entries by
 * id.
 */
using Zendavia.Models.Accounts;

namespace Zendavia.Services.Accounts;

public interface IAccountProductHistoryService
{
    Task<AccountProductHistory> Create(AccountProductHistory productHistory);

    Task<bool> Delete(long id);
}
