/*
 * Serves the user's library through the library, game, accounts and invoice API clients, mapping
 * response DTOs into local models. Full-library reads go through one private pager that requests
 * pages of 100 with hidden games included and yields a null marker on the first failed page. One
 * public caller collects every page or returns null; the other streams batches and stops early.
 * Failed reads return null or an empty list instead of throwing. Redeem, hide and unhide clear
 * scopes in the library cache service.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Accounts.Library;
using Zendavia.Models.Accounts.Library.Playtime;
using Zendavia.Models.Compatibility;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Library;
using Zendavia.Shared.Dtos.v1.Compatibility;
using Zendavia.Shared.Dtos.v1.Playtime;
using Zendavia.Shared.Dtos.v1.Products;
using Zendavia.Shared.Dtos.v1.SuperDevelopers;
using Zendavia.Shared.Enums;
using MapsterMapper;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class LibraryService : ZendaviaServiceBase, ILibraryService
{
    private readonly IMapper _mapper;
    private readonly IGameApiClient _gameClient;
    private readonly ILibraryApiClient _libraryClient;
    private readonly IAccountsApiClient _accountsClient;
    private readonly IInvoiceApiClient _invoiceClient;
    /// <summary>
    /// Shared cache service; this class only clears scopes in it and never reads from it.
    /// </summary>
    private readonly ILibraryCacheService _libraryCacheService;

    public LibraryService(ILoggerFactory loggerFactory,
        IGameApiClient gameClient,
        ILibraryApiClient libraryClient,
        IAccountsApiClient accountsClient,
        IInvoiceApiClient invoiceClient,
        IMapper mapper,
        ILibraryCacheService libraryCacheService) : base(loggerFactory.CreateLogger<LibraryService>())
    {
        _gameClient = gameClient;
        _libraryClient = libraryClient;
        _accountsClient = accountsClient;
        _invoiceClient = invoiceClient;
        _mapper = mapper;
        _libraryCacheService = libraryCacheService;
    }

    /// <summary>
    /// The user's own library; registered under General and Local.
    /// </summary>
    public LibraryType LibraryType => LibraryType.General;

    /// <inheritdoc />
    public async Task<InventoryGame?> GetLibraryGameAtIdWithoutSideEffects(long id)
    {
        // Reads one entry straight from the library API and touches no cache. Null covers both a
        // failed call and an empty body.
        var response = await _libraryClient.GetLibraryGameById(id);
        if (!response.IsSuccessful || response.Content is null)
            return null;

        return _mapper.Map<InventoryGame>(response.Content);
    }

    /// <summary>
    /// Reads every page, hidden games included; null when any page fails, an empty list when the
    /// library is empty.
    /// </summary>
    public async Task<List<InventoryGame>?> GetAllLibraryGamesWithoutSideEffects(CancellationToken cancellationToken = default)
    {
        // The list grows page by page. Returning null on a failed page drops the pages already
        // read, so callers never see a partial library.
        var games = new List<InventoryGame>();
        await foreach (var page in StreamPagesAsync(cancellationToken))
        {
            if (page is null)
                return null;

            games.AddRange(page.Value.batch);
        }

        return games;
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<(List<InventoryGame> batch, int batchSize, int totalSize, int totalCount)> StreamLibraryGamesAsync()
    {
        await foreach (var page in StreamPagesAsync(CancellationToken.None))
        {
            // A failed page ends the stream; the batches already yielded stand.
            if (page is null)
                yield break;

            yield return page.Value;
        }
    }

    /// <summary>
    /// The tuple is nullable so that null can mark a failure distinct from a normal page. The pager
    /// stops after the page whose number reaches TotalPages, or after yielding a single null on
    /// failure. Each tuple holds the batch, the requested page size (always 100), the running count
    /// of items received so far, and the server's TotalCount. Example: 250 games over 3 pages yield
    /// received values of 100, 200 and 250, each with totalCount 250.
    /// </summary>
    private async IAsyncEnumerable<(List<InventoryGame> batch, int batchSize, int totalSize, int totalCount)?> StreamPagesAsync(
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken)
    {
        var pageNumber = 1;
        var received = 0;
        while (true)
        {
            var query = new PaginationQuery(pageNumber, 100);
            var response = await _libraryClient.GetLibraryGames(query, includeHidden: true, cancellationToken: cancellationToken);
            if (!response.IsSuccessful || response.Content is null)
            {
                _logger.LogWarning("Library page {PageNumber} failed: {StatusCode}", pageNumber, (int?)response.StatusCode);
                // The null marker is yielded before breaking, so consumers can tell a failure from
                // a normal last page.
                yield return null;
                yield break;
            }

            var batch = _mapper.Map<List<InventoryGame>>(response.Content.Items);
            received += batch.Count;
            yield return (batch, query.PageSize, received, response.Content.TotalCount);

            // The >= comparison means a response reporting zero TotalPages still ends after the
            // first request instead of looping.
            if (pageNumber >= response.Content.TotalPages)
                yield break;

            pageNumber++;
        }
    }

    /// <inheritdoc />
    public async Task<List<AccountGameFilterDto>> GetAccountGameFiltersAsync(string filterType)
    {
        var response = await _accountsClient.GetAccountGameFilters(filterType);
        if (!response.IsSuccessful || response.Content == null)
            return [];

        return response.Content;
    }

    /// <inheritdoc />
    public async Task<List<AccountGameFilterDto>> GetSuggestedLibraryFilter(string filterType)
    {
        // Suggestions come from the game API, while saved filters are read, saved and deleted
        // through the accounts API. Both reads give an empty list on failure.
        var response = await _gameClient.GetSuggestedLibraryFilters(filterType);
        if (!response.IsSuccessful || response.Content == null)
            return [];

        return response.Content;
    }

    /// <summary>
    /// Null when the save failed.
    /// </summary>
    public async Task<AccountGameFilterDto?> SaveLibraryFilterAsync(AccountGameFilterDto entity)
    {
        var response = await _accountsClient.SaveAccountGameFilter(entity);
        if (!response.IsSuccessful || response.Content == null)
            return null;

        return response.Content;
    }

    /// <inheritdoc />
    public async Task<bool> DeleteLibraryFilterAsync(AccountGameFilterDto entity)
    {
        // Only the filter's Id is sent, and success is judged by the HTTP status code alone.
        var response = await _accountsClient.DeleteAccountGameFilter(entity.Id);
        return response.IsSuccessStatusCode;
    }

    public async Task<List<LibraryEntitlement>> GetLibrary(CancellationToken cancellationToken = default)
    {
        // The cancellation token is passed to the API call. A failure gives an empty list, which
        // looks the same as an empty library.
        var response = await _gameClient.GetLibrary(cancellationToken);

        if (!response.IsSuccessful || response.Content == null)
            return new List<LibraryEntitlement>();

        return _mapper.Map<List<LibraryEntitlement>>(response.Content);
    }

    public async Task<LibraryGameDetail?> GetLibraryGame(int gameId)
    {
        var response = await _gameClient.GetLibraryGame(gameId);
        if (!response.IsSuccessful || response.Content is null)
            return null;

        return _mapper.Map<LibraryGameDetail>(response.Content);
    }

    /// <inheritdoc />
    public async Task<List<LibraryEntitlement>> GetGiftedLibrary(CancellationToken cancellationToken = default)
    {
        var response = await _gameClient.GetGiftedLibrary(cancellationToken);

        if (!response.IsSuccessful || response.Content == null)
            return new List<LibraryEntitlement>();

        return _mapper.Map<List<LibraryEntitlement>>(response.Content);
    }

    /// <inheritdoc />
    public async Task Redeem(RedeemGameEntitlementDto dto)
    {
        var response = await _invoiceClient.Redeem(dto);

        if (!response.IsSuccessful)
        {
            // The message is read with null-propagation because a failed response may carry no
            // Error object.
            _logger.LogError("Failed to redeem gift: {ErrorMessage}", response.Error?.Message);
        }

        // The gifted-library and library caches are cleared whether or not the redeem succeeded.
        _libraryCacheService.Invalidate(LibraryCacheScope.GiftedLibrary);
        _libraryCacheService.Invalidate(LibraryCacheScope.Library);
    }
    
    public async Task<StoreForeignGameResponse?> StoreForeignGames(string gameName, string productSourceInternalName)
    {
        // Sends the game name and product source internal name. Null means the call failed or
        // returned no body.
        var response = await _gameClient.StoreForeignGame(new StoreForeignGameDto()
        {
            GameName = gameName,
            ProductSourceInternalName = productSourceInternalName
        });

        if (response.IsSuccessful && response.Content is not null)
        {
            return _mapper.Map<StoreForeignGameResponse>(response.Content);
        }
        
        
        return null;
    }
    
    public async Task<bool> HideFromLibrary(int gameId)
    {
        // The Library cache scope is cleared only when the hide call succeeds; a failed call
        // leaves the cache untouched and returns false.
        var response = await _gameClient.HideFromLibrary(gameId);

        if (response.IsSuccessful)
        {
            _libraryCacheService.Invalidate(LibraryCacheScope.Library);
            return true;
        }
        return false;
    }
    
    public async Task<bool> UnhideFromLibrary(int gameId)
    {
        // Mirrors HideFromLibrary: the Library scope is cleared only on success.
        var response = await _gameClient.UnhideFromLibrary(gameId);

        if (response.IsSuccessful)
        {
            _libraryCacheService.Invalidate(LibraryCacheScope.Library);
            return true;
        }
        return false;
        
    }

    /// <inheritdoc />
    public async Task<PublicLaunchInformation?> GetPublicLaunchInformation(long entitlementId)
    {
        var response = await _gameClient.GetPublicLaunchInformation(entitlementId);

        if (response.IsSuccessful && response.Content is not null)
        {
            // Maps to the nullable type. Null comes back when the call fails or has no content.
            return _mapper.Map<PublicLaunchInformation?>(response.Content);
        }

        return null;
    }

    /// <inheritdoc />
    public async Task DeletePublicLaunchInformation(long entitlementId)
    {
        var response = await _gameClient.DeletePublicLaunchInformation(entitlementId);

        if (!response.IsSuccessful)
        {
            // Failures are only logged and the method returns normally, so callers cannot tell a
            // failed delete from a successful one.
            _logger.LogError("Failed to delete public launch information: {ErrorMessage}", response.Error?.Message);
        }
    }

    #region PlaySessions

    public async Task<List<PlaySession>> GetPlaySessions(long entitlementId, CancellationToken cancellationToken = default)
    {
        // Play sessions are read per entitlement; a failed call or an empty body gives an empty
        // list.
        var response = await _gameClient.GetPlaySessions(entitlementId);

        if (!response.IsSuccessful || response.Content is null)
        {
            return [];
        }

        return _mapper.Map<List<PlaySession>>(response.Content);
    }

    #endregion
    
}
