namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Xbox app launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IXboxLauncherService : IGameLauncherService
{
}
