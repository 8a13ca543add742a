namespace Zendavia.ApiClients;

/// <summary>
/// Route prefixes of the account endpoints that IAccountsApiClient builds its paths from.
/// </summary>
public static class AccountsRoutes
{
    public const string AccountRoleIntegrations = "/accounts/account-role-integrations";
    public const string GameSubscriptionServices = "/game-subscription-services";
}
