/*
 * Launches a local game from its details and reports success as a bool.
 */
using Zendavia.Models.Accounts;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Launchers;

public interface ILocalGameLauncherService
{
    Task<bool> LaunchAsync(LocalGameDetails game);
}
