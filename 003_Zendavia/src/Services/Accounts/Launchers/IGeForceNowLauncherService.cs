/*
 * Adds to the launcher contract a call that launches a game by its external id and reports
 * success.
 */
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Launchers;

public interface IGeForceNowLauncherService : IGameLauncherService
{
    Task<bool> LaunchGameDirectly(string externalId);
}
