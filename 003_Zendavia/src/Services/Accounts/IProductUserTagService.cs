/*
 * Applies a tag action to a product and reports success as a bool.
 */
using Zendavia.Shared.Enums;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface IProductUserTagService
{
    Task<bool> ExecuteAction(long productId, ProductUserTagActionType actionType);
}
