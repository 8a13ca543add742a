/*
 * Fetches admin account listings through the admin API client and returns null on any unsuccessful
 * or empty response, so callers only get a collection when the request succeeds.
 */
using System.Collections.ObjectModel;
using Zendavia.ApiClients;
using Zendavia.Models.Admins;

namespace Zendavia.Services.Admins
{
    public class AdminAccountService : IAdminAccountService
    {
        private readonly IAdminApiClient _adminApiClient;

        public AdminAccountService(IAdminApiClient adminApiClient)
        {
            _adminApiClient = adminApiClient;
        }

        public async Task<ObservableCollection<FullAccount>?> GetAccounts(string? query)
        {
            var response = await _adminApiClient.GetAccounts(query);
            // Null stands for both a failed request and a missing body; callers can't tell the two
            // apart.
            if (!response.IsSuccessful || response.Content is null)
            {
                return null;
            }

            return response.Content;
        }
    }
}
