using System.Runtime.CompilerServices;
using Zendavia.ApiClients;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using MapsterMapper;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

/// <summary>
/// The games the user can stream, read page by page from the streamable route; saved filters are
/// the account's, so the owned library's service handles them.
/// </summary>
public class StreamableLibraryService : ZendaviaServiceBase, ILibraryService
{
    private const int PageSize = 100;

    private readonly IMapper _mapper;
    private readonly ILibraryApiClient _libraryClient;
    private readonly ILibraryService _library;

    public StreamableLibraryService(ILogger<StreamableLibraryService> logger,
        IMapper mapper,
        ILibraryApiClient libraryClient,
        [FromKeyedServices(LibraryType.General)] ILibraryService library) : base(logger)
    {
        _mapper = mapper;
        _libraryClient = libraryClient;
        _library = library;
    }

    public LibraryType LibraryType => LibraryType.Streamable;

    /// <summary>
    /// There is no route for one streamable game, so the list is read and searched; null when the
    /// read fails or the game is not streamable.
    /// </summary>
    public async Task<InventoryGame?> GetLibraryGameAtIdWithoutSideEffects(long id)
    {
        var games = await GetAllLibraryGamesWithoutSideEffects();
        return games?.FirstOrDefault(game => game.Id == id);
    }

    /// <summary>
    /// Null when any page fails, an empty list when nothing is streamable.
    /// </summary>
    public async Task<List<InventoryGame>?> GetAllLibraryGamesWithoutSideEffects(CancellationToken cancellationToken = default)
    {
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

    private async IAsyncEnumerable<(List<InventoryGame> batch, int batchSize, int totalSize, int totalCount)?> StreamPagesAsync(
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        var pageNumber = 1;
        var received = 0;
        while (true)
        {
            var pagination = new PaginationQuery(pageNumber, PageSize);
            var response = await _libraryClient.GetStreamableGames(new GameQuery { IncludeHidden = true }, pagination, cancellationToken);
            if (!response.IsSuccessful || response.Content is null)
            {
                _logger.LogWarning("Streamable page {PageNumber} failed: {StatusCode}", pageNumber, (int?)response.StatusCode);
                yield return null;
                yield break;
            }

            var batch = _mapper.Map<List<InventoryGame>>(response.Content.Items);
            received += batch.Count;
            yield return (batch, PageSize, received, response.Content.TotalCount);

            if (pageNumber >= response.Content.TotalPages)
                yield break;

            pageNumber++;
        }
    }

    // The saved and suggested filters are the account's, the same as for the owned library.
    public Task<List<AccountGameFilterDto>> GetAccountGameFiltersAsync(string filterType) => _library.GetAccountGameFiltersAsync(filterType);

    public Task<List<AccountGameFilterDto>> GetSuggestedLibraryFilter(string filterType) => _library.GetSuggestedLibraryFilter(filterType);

    public Task<AccountGameFilterDto?> SaveLibraryFilterAsync(AccountGameFilterDto entity) => _library.SaveLibraryFilterAsync(entity);

    public Task<bool> DeleteLibraryFilterAsync(AccountGameFilterDto entity) => _library.DeleteLibraryFilterAsync(entity);
}
