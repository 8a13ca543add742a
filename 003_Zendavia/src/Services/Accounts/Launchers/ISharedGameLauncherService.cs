/*
 * Combines the launcher contract with new-game reporting, and adds launcher initialization,
 * configuration and a support check by internal name.
 */
using System.Runtime.InteropServices.ObjectiveC;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Launchers;

public interface ISharedGameLauncherService : IGameLauncherService, IReportsNewGames
{
    Task InitializeLaunchersAsync(bool force = false);
    Task EnsureLaunchersConfiguredAsync();
    bool SupportsLauncher(string internalName);
}
