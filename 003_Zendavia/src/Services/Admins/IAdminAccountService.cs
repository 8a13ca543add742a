/*
 * Searches accounts by a query string and returns them as an observable collection.
 */
using Zendavia.Models.Admins;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminAccountService
{
    Task<ObservableCollection<FullAccount>> GetAccounts(string query);
}
