namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The GOG Galaxy launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IGogGalaxyLauncherService : IGameLauncherService
{
}
