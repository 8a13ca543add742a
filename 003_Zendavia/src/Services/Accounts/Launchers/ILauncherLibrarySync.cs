/*
 * Exposes one argument-free asynchronous call that syncs launcher libraries.
 */
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Launchers;

public interface ILauncherLibrarySync
{
    Task SyncAsync();
}
