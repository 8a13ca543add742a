namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// The Epic Games launcher; registered on its own so SharedGameLauncherService can take each launcher by name.
/// </summary>
public interface IEpicLauncherService : IGameLauncherService
{
}
