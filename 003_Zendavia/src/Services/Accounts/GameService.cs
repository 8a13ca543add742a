/*
 * Forwards game library actions to the game and accounts API clients. The hidden, favorite and
 * has-mods toggles each come in a general and a streaming variant, and ToggleGameMetaDataBoolean
 * picks one of the six from the library type and the flag. The toggle and default-source calls
 * await the request but never read the response. Install and GetAllContinueExploring return the
 * response body, or null or an empty list on failure.
 */
using Microsoft.Extensions.Logging;
using Zendavia.ApiClients;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Services.Accounts;

public class GameService : ZendaviaServiceBase, IGameService
{
    private readonly IGameApiClient _gameApiClient;
    /// <summary>
    /// Used only by Install to fetch product builds; every other method goes through the game
    /// client.
    /// </summary>
    private readonly IAccountsApiClient _accountsApiClient;

    public GameService(
        IGameApiClient gameApiClient,
        IAccountsApiClient accountsApiClient,
        ILogger<GameService> logger)
        : base(logger)
    {
        _gameApiClient = gameApiClient;
        _accountsApiClient = accountsApiClient;
    }

    /// <summary>
    /// Sends the request and discards its response, so a failed toggle is not reported to the
    /// caller.
    /// </summary>
    public async Task ToggleFavorited(long gameId)
    {
        await _gameApiClient.ToggleFavoritedGame(gameId);
    }

    public async Task ToggleHidden(long gameId)
    {
        await _gameApiClient.ToggleHiddenGame(gameId);
    }

    public async Task ToggleHasMods(long gameId)
    {
        await _gameApiClient.ToggleHasModsGame(gameId);
    }

    public async Task SetInventoryGameDefaultSource(LibraryType libraryType,
        InventoryGameSource source)
    {
        // Only General and Streamable are supported; any other library type throws before a request
        // is made.
        switch (libraryType)
        {
            case LibraryType.General:
                // General library defaults go to the plain endpoint and Streamable ones to the
                // streaming endpoint; both take only the source.
                await _gameApiClient.SetInventoryGameDefaultSource(source);
                break;
            case LibraryType.Streamable:
                await _gameApiClient.SetInventoryGameStreamingDefaultSource(source);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(libraryType), libraryType, null);
        }
    }

    public async Task ToggleHiddenStreaming(long gameId)
    {
        await _gameApiClient.ToggleStreamingHiddenGame(gameId);
    }

    public async Task ToggleFavoritedStreaming(long gameId)
    {
        await _gameApiClient.ToggleStreamingFavoriteGame(gameId);
    }

    public async Task ToggleHasModsStreaming(long gameId)
    {
        await _gameApiClient.ToggleStreamingHasModsGame(gameId);
    }

    /// <summary>
    /// Fetches the product build for the source from the accounts API and returns it unchanged;
    /// null stands for a failed or bodiless response.
    /// </summary>
    public async Task<AccountProductBuildDto?> Install(InventoryGameSource source)
    {
        var response = await _accountsApiClient.GetProductBuild(source);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return response.Content;
    }

    public async Task<List<AccountProductHistoryGame>>
        GetAllContinueExploring()
    {
        var response = await _gameApiClient.GetContinueExploring();

        // An empty list covers both a failed request and a missing body.
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return response.Content;
    }

    public async Task ToggleGameMetaDataBoolean(LibraryType libraryType, long id,
        GameMetadataBoolean metadataBoolean)
    {
        // The library type selects the general or streaming endpoint family, and the flag selects
        // the method within it; for example, Streamable with Favorite calls
        // ToggleFavoritedStreaming.
        switch (libraryType)
        {
            case LibraryType.General:
                switch (metadataBoolean)
                {
                    case GameMetadataBoolean.Hidden:
                        await ToggleHidden(id);
                        break;
                    case GameMetadataBoolean.Favorite:
                        await ToggleFavorited(id);
                        break;
                    case GameMetadataBoolean.HasMods:
                        await ToggleHasMods(id);
                        break;
                    // An unknown flag throws before any request is sent, in either library branch.
                    default:
                        throw new ArgumentOutOfRangeException(
                            nameof(metadataBoolean), metadataBoolean, null);
                }
                break;

            case LibraryType.Streamable:
                switch (metadataBoolean)
                {
                    case GameMetadataBoolean.Hidden:
                        await ToggleHiddenStreaming(id);
                        break;
                    case GameMetadataBoolean.Favorite:
                        await ToggleFavoritedStreaming(id);
                        break;
                    case GameMetadataBoolean.HasMods:
                        await ToggleHasModsStreaming(id);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(
                            nameof(metadataBoolean), metadataBoolean, null);
                }
                break;
        }
    }
}
