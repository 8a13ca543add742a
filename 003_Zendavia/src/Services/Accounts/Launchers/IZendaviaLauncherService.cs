/*
 * Extends the launcher contract with installing, updating and uninstalling games, each taking the
 * inventory game and its source, plus a default install path.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Launchers;

public interface IZendaviaLauncherService : IGameLauncherService
{
    /// <summary>
    /// Unlike the other calls this one is synchronous, and it needs a build DTO and a target path;
    /// createShortcut defaults to false.
    /// </summary>
    public bool InstallGame(InventoryGame game, InventoryGameSource source, AccountProductBuildDto buildDto, string installPath, bool createShortcut = false);
    public ValueTask<bool> InstallingGame(InventoryGame game, InventoryGameSource source);
    public ValueTask<bool> UpdateGame(InventoryGame game, InventoryGameSource source);
    public ValueTask<bool> UninstallGame(InventoryGame game, InventoryGameSource source);

    public string DefaultZendaviaGameInstallPath { get; }

}
