namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Xbox Cloud Gaming launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IXboxCloudLauncherService : IGameLauncherService
{
}
