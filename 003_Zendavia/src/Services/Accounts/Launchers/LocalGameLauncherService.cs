/*
 * Launches a local game either through its launcher or by opening its file. A game the user did
 * not create that has both a product source and an external id goes to the shared launcher
 * service; any other game is opened by its path.
 */
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;

namespace Zendavia.Services.Accounts.Launchers;

public sealed class LocalGameLauncherService(
    ISharedGameLauncherService sharedGameLauncherService,
    IFileOpenerService fileOpenerService,
    ILogger<LocalGameLauncherService> logger) : ILocalGameLauncherService
{
    public async Task<bool> LaunchAsync(LocalGameDetails game)
    {
        // A null game launches nothing and reports false.
        if (game == null)
            return false;

        if (ShouldUseLauncherSource(game))
        {
            var gameSource = CreateInventoryGameSource(game);
            // True follows once this call returns, whether the game launched or its store page
            // opened.
            await sharedGameLauncherService.LaunchGameOrOpenStore(gameSource);
            return true;
        }

        return await fileOpenerService.OpenAsync(game.FilePath);
    }

    private static bool ShouldUseLauncherSource(LocalGameDetails game) =>
        !game.UserCreated && !string.IsNullOrWhiteSpace(game.ProductSourceString) &&
        !string.IsNullOrWhiteSpace(game.ExternalId);

    private static InventoryGameSource CreateInventoryGameSource(LocalGameDetails game) =>
        new()
        {
            InternalName = game.ProductSourceString!,
            ExternalId = game.ExternalId,
            Playable = true,
        };
}
