namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Steam launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface ISteamLauncherService : IGameLauncherService
{
}
