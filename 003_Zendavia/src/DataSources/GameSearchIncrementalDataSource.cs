/*
 * Pages game search results into card view models for an incremental list, and gives callers of
 * SetSearchAsync a task that tracks the first page of the new query. SetSearchAsync swaps in a
 * FirstPageLoad record under _searchLock and resets the list. LoadPageAsync picks that record up
 * when it loads page 1, marks it started and stores the list it returns. OnPageLoaded matches that
 * exact list by reference and completes or faults the record's task on the dispatcher. Blank
 * queries and failed first pages yield empty results with a total of zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zendavia.Models;
using Zendavia.Services.Users;
using Zendavia.Utilities.Virtualization;
using Zendavia.ViewModels.Gamers;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Dispatching;

namespace Zendavia.DataSources;

public sealed class GameSearchIncrementalDataSource
    : IncrementalDataSource<PublicGameCardViewModel>
{
    private readonly ISearchService _searchService;
    private readonly Func<PublicGame, PublicGameCardViewModel> _projection;
    private readonly IDispatcher _dispatcher;
    private readonly ILogger? _logger;
    private readonly object _searchLock = new();
    private string _searchText = string.Empty;
    /// <summary>
    /// Tracks the first page of the latest search; it is replaced on every SetSearchAsync call and
    /// read under _searchLock.
    /// </summary>
    private FirstPageLoad? _pendingFirstPage;

    public GameSearchIncrementalDataSource(
        ISearchService searchService,
        Func<PublicGame, PublicGameCardViewModel> projection,
        IncrementalDataSourceOptions<PublicGameCardViewModel> options)
        : base(options)
    {
        _searchService = searchService;
        _projection = projection;
        _dispatcher = options.Dispatcher;
        _logger = options.Logger;
    }

    /// <summary>
    /// Changes the active game search term and clears results for the new query.
    /// The first page is loaded lazily by the incremental list when the ListView
    /// requests data, so we deliberately avoid kicking off a duplicate preload here.
    /// </summary>
    public Task SetSearchAsync(string? searchText)
    {
        var firstPage = new FirstPageLoad();
        FirstPageLoad? previousFirstPage;

        lock (_searchLock)
        {
            previousFirstPage = _pendingFirstPage;
            _pendingFirstPage = firstPage;
        }

        // Releases anyone still awaiting an earlier search, so a superseded query does not leave
        // its task pending forever.
        previousFirstPage?.Completion.TrySetResult();
        // Stored before Reset so any page load that Reset triggers reads the new text; null or
        // blank input becomes empty.
        _searchText = searchText?.Trim() ?? string.Empty;
        Reset();

        // If Reset did not start a page-1 load, nothing will complete this record later, so the
        // task finishes now.
        if (!firstPage.Started)
        {
            firstPage.Completion.TrySetResult();
        }

        return firstPage.Completion.Task;
    }

    protected override async Task<IEnumerable<PublicGameCardViewModel>> LoadPageAsync(
        int pageNumber,
        CancellationToken cancellationToken)
    {
        FirstPageLoad? firstPage = null;

        if (pageNumber == 1)
        {
            lock (_searchLock)
            {
                firstPage = _pendingFirstPage;
            }

            if (firstPage is not null)
            {
                // Marks that a load picked this record up, so SetSearchAsync leaves its task
                // pending.
                firstPage.Started = true;
            }
        }

        try
        {
            // Honour cancellation before touching the search service.
            cancellationToken.ThrowIfCancellationRequested();

            string searchText = _searchText;
            if (string.IsNullOrWhiteSpace(searchText))
            {
                // A blank query skips the service entirely and reports zero items.
                SetTotalItemsAvailable(0);
                List<PublicGameCardViewModel> emptyResults = [];
                OnPropertyChanged(nameof(TotalItemsAvailable));
                if (firstPage is not null) firstPage.Result = emptyResults;
                return emptyResults;
            }

            var pagination = new PaginationFilter
            {
                PageNumber = pageNumber,
                PageSize = PageSize,
            };

            List<PublicGame> games =
                await _searchService.SearchZendaviaGames(searchText, pagination);

            // Discard results that arrived after cancellation — the caller no longer wants them.
            cancellationToken.ThrowIfCancellationRequested();

            // TotalCount is read back from the filter object that was passed to the service.
            SetTotalItemsAvailable(pagination.TotalCount);
            List<PublicGameCardViewModel> results = [.. games.Select(_projection)];
            OnPropertyChanged(nameof(TotalItemsAvailable));
            // Keeping this exact list lets OnPageLoaded recognise it by reference.
            if (firstPage is not null) firstPage.Result = results;
            return results;
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // Cancellation completes the first-page task successfully rather than faulting it,
            // then propagates.
            firstPage?.Completion.TrySetResult();
            throw;
        }
        catch (Exception ex) when (firstPage is not null)
        {
            // If cancellation arrived meanwhile, this throws instead of returning empty results.
            cancellationToken.ThrowIfCancellationRequested();
            _logger?.LogError(ex, "Zendavia game search failed for page 1.");
            // A page-1 failure is swallowed here; the error is kept so that OnPageLoaded faults
            // the awaited task instead.
            firstPage.Error = ex;
            SetTotalItemsAvailable(0);
            OnPropertyChanged(nameof(TotalItemsAvailable));
            List<PublicGameCardViewModel> results = [];
            firstPage.Result = results;
            return results;
        }
        catch
        {
            throw;
        }
    }

    protected override void OnPageLoaded(PageLoadRequest request, IEnumerable<PublicGameCardViewModel> items)
    {
        FirstPageLoad? firstPage;
        lock (_searchLock)
        {
            firstPage = _pendingFirstPage;
        }

        // Ignores later pages and lists loaded for a superseded search, since only the current
        // record's page-1 list matches.
        if (firstPage is null || !ReferenceEquals(firstPage.Result, items))
        {
            return;
        }

        // Completion runs on the dispatcher, and continuations also run asynchronously because of
        // how Completion is created.
        _dispatcher.Dispatch(() =>
        {
            if (firstPage.Error is Exception error)
            {
                firstPage.Completion.TrySetException(error);
                return;
            }

            firstPage.Completion.TrySetResult();
        });
    }

    private sealed class FirstPageLoad
    {
        public TaskCompletionSource Completion { get; } =
            new(TaskCreationOptions.RunContinuationsAsynchronously);

        public bool Started { get; set; }

        public object? Result { get; set; }

        public Exception? Error { get; set; }
    }
}
