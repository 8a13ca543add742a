namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Riot Games launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IRiotGamesLauncherService : IGameLauncherService
{
}
