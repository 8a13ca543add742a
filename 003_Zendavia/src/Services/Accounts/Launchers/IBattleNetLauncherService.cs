namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Battle.net launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IBattleNetLauncherService : IGameLauncherService
{
}
