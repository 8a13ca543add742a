/*
 * Launches installed games and fetches their download URLs through the library API client. Play
 * finds the game's executable, starts it through the shell and marks the game as running. Install
 * asks the API for a Windows download URL and stops when none is returned.
 */
using System.Diagnostics;
using System.Text.Json;
using Refit;
using Zendavia.ApiClients;
using Zendavia.Enums;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Transfers;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Domain;

namespace Zendavia.Services.Users;

public class ZendaviaService(ILogger<ZendaviaService> logger, ILibraryApiClient libraryApiClient) : ZendaviaServiceBase(logger), IZendaviaService
{
    private readonly ILibraryApiClient _libraryApiClient = libraryApiClient;

    public void Play(InventoryGame inventoryGame)
    {
        try
        {
            {
                string? exePath = Utilities.Users.DirectoryUtility.GetGameExecutable(inventoryGame);

                // Nothing happens when no executable path is found or the file is missing, and
                // Running stays unchanged.
                if (exePath != null && File.Exists(exePath))
                {
                    Process process = new()
                    {
                        StartInfo = new ProcessStartInfo
                        {
                            UseShellExecute = true,
                            FileName = exePath,
                        },
                    };
                    // Any exception from the lookup or from starting the process is caught and
                    // ignored, leaving Running as it was.
                    process.Start();
                    inventoryGame.Running = true;
                }
            }
        }
        catch (Exception) { }
    }

    public async Task Install(InventoryGame inventoryGame)
    {
        try
        {
            var downloadUrl = await GetDownloadUrl(inventoryGame.Id);
            if (downloadUrl == null)
            {
                return;
            }
        }
        catch (Exception)
        {

        }
    }

    private async Task<string?> GetDownloadUrl(long id, PlatformType platformType = PlatformType.Windows)
    {
        // Failed responses and empty content both yield null.
        var response = await _libraryApiClient.GetInventoryDownloadUrl(id, platformType);
        if (!response.IsSuccessful || response.Content is null)
        {
            return null;
        }

        return response.Content;
    }

    public async Task Delete(InventoryGame inventoryGame)
    {
        await Task.Delay(100);
    }
}
