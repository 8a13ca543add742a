namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Ubisoft Connect launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IUbisoftConnectLauncherService : IGameLauncherService
{
}
