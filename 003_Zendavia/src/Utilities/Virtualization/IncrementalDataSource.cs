using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Zendavia.Utilities.Observables;
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Utilities.Virtualization;

/// <summary>
/// A class that manages loading and storing paginated data.
/// </summary>
public abstract partial class IncrementalDataSource<T> : ObservableObject, IIncrementalDataSource<T>, IIncrementalDataSourceInternal<T>
{
    private readonly object _lock = new();
    private readonly IDispatcher _dispatcher;
    private readonly int _activeRequestLimit;
    private readonly ILogger _logger;
    private readonly Dictionary<Guid, PageLoadRequest> _pageLoadRequests = [];

    private IObservableKeyedList<T>? _items;
    private StateSnapshot _stateSnapshot;
    private int _nextPageToLoad = 1;

    /// <summary>
    /// Initializes a new instance of the <see cref="IncrementalDataSource{T}"/> class.
    /// </summary>
    /// <param name="options">Options for the data source.</param>
    public IncrementalDataSource(IncrementalDataSourceOptions<T> options)
    {
        ValidateOptions(options);

        _dispatcher = options.Dispatcher;
        _activeRequestLimit = options.ActiveRequestLimit;
        _logger = options.Logger ?? NullLogger<IncrementalDataSource<T>>.Instance;
        PlaceholderFactory = options.PlaceholderFactory;
        PageSize = options.PageSize;
        // Until a subclass calls SetTotalItemsAvailable or IncrementTotalItemsAvailable, the limit
        // is one full burst of concurrent pages. For example, PageSize 20 with a limit of 3 allows
        // 60 items, so three LoadNextPage calls fill it and AllItemsLoaded turns true.
        TotalItemsAvailable = PageSize * _activeRequestLimit;
        LoadNextPageCommand = new Command(LoadNextPage, () => CanLoadNextPage);

        options.ItemsList?.AttachDataSource(this);

        // This snapshot is the baseline HandleObservableStateChanges compares against. It is taken
        // after attaching, so attaching here does not raise notifications a second time.
        _stateSnapshot = GetStateSnapshot();
    }

    #region Properties

    /// <inheritdoc />
    public IReadOnlyObservableKeyedList<T>? Items => _items;

    /// <inheritdoc />
    [MemberNotNullWhen(true, nameof(Items), nameof(_items))]
    public bool IsAttached => Items is not null;

    /// <inheritdoc />
    public bool IsLoading => _pageLoadRequests.Count >= _activeRequestLimit;

    /// <inheritdoc />
    public bool AllItemsLoaded => TotalItemsRequested >= TotalItemsAvailable;

    /// <inheritdoc />
    public bool CanLoadNextPage => IsAttached && !AllItemsLoaded && !IsLoading;

    /// <inheritdoc />
    public int PageSize { get; }

    /// <inheritdoc />
    public Command LoadNextPageCommand { get; }

    /// <summary>
    /// Gets a function that creates placeholder items for a given item index.
    /// </summary>
    /// <remarks>
    /// If set, placeholder items will be created to allow for smoother scrolling and interaction before data is loaded.
    /// </remarks>
    protected Func<int, T>? PlaceholderFactory { get; }

    /// <summary>
    /// Gets the total number of items requested so far.
    /// </summary>
    public int TotalItemsRequested { get; private set; }

    /// <summary>
    /// Gets the total number of items known to be available.
    /// </summary>
    public int TotalItemsAvailable { get; private set; }

    [MemberNotNullWhen(true, nameof(PlaceholderFactory))]
    private bool ShouldUsePlaceholders => PlaceholderFactory is not null;

    #endregion Properties

    #region Public methods

    /// <inheritdoc />
    public void LoadNextPage()
    {
        // Reset skips this gate on purpose, so that a reset can start page 1 even when the source
        // looks fully loaded or busy.
        if (!CanLoadNextPage)
            return;

        StartLoadNextPage(false);
    }

    /// <inheritdoc />
    public void Reset()
    {
        // The state must be cleared before starting the next page. That way the reset request is
        // numbered page 1 and is not cancelled or removed by the clearing.
        ResetPageLoadState();
        StartLoadNextPage(true);
    }

    #endregion Public methods

    #region Protected methods

    /// <summary>
    /// Sets the total number of items available.
    /// </summary>
    /// <param name="totalItemsAvailable">The total number of items available.</param>
    protected void SetTotalItemsAvailable(int totalItemsAvailable)
    {
        // Negative totals are rejected. Zero is allowed and makes AllItemsLoaded true as soon as
        // anything or nothing has been requested.
        ArgumentOutOfRangeException.ThrowIfNegative(totalItemsAvailable, nameof(totalItemsAvailable));

        lock (_lock)
            TotalItemsAvailable = totalItemsAvailable;

        HandleObservableStateChanges();
    }

    /// <summary>
    /// Increases the total number of items available by the given amount.
    /// </summary>
    /// <param name="incrementBy">The number of items to add to the total.</param>
    protected void IncrementTotalItemsAvailable(int incrementBy)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(incrementBy, nameof(incrementBy));

        lock (_lock)
            TotalItemsAvailable += incrementBy;

        HandleObservableStateChanges();
    }

    /// <summary>
    /// Called when a page of data has been successfully loaded and processed. Data from the page is already stored in the <see cref="Items"/> collection.
    /// </summary>
    /// <param name="request">The request to load the page whose data was loaded.</param>
    /// <param name="items">The items that were loaded from the page.</param>
    protected virtual void OnPageLoaded(PageLoadRequest request, IEnumerable<T> items)
    {
    }

    /// <summary>
    /// Called when the page load was canceled.
    /// </summary>
    /// <param name="request">The request to load the page of data that was canceled.</param>
    protected virtual void OnPageCanceled(PageLoadRequest request)
    {
    }

    /// <summary>
    /// Called when the page load failed with an exception.
    /// </summary>
    /// <param name="request">The request to load the page of data that failed.</param>
    /// <param name="ex">The exception that occurred during the page load.</param>
    protected virtual void OnPageFailed(PageLoadRequest request, Exception ex)
    {
    }

    /// <summary>
    /// Loads a page of data using the given <paramref name="pageNumber"/> (1-based).
    /// </summary>
    /// <param name="pageNumber">The page number to load. This starts a 1, not zero.</param>
    /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
    /// <returns>An enumerable object of items for the given page of data.</returns>
    protected abstract Task<IEnumerable<T>> LoadPageAsync(int pageNumber, CancellationToken cancellationToken);

    #endregion Protected methods

    #region Private methods

    private void StartLoadNextPage(bool isReset)
    {
        // Without a list there is nowhere to insert data. Nothing is counted or queued, so a
        // request made while detached is simply dropped.
        if (!IsAttached)
            return;

        int pageNumber;
        PageLoadRequest pageLoadRequest;

        lock (_lock)
        {
            // A reset clears the list before page 1 is inserted. With placeholders, the page's slots already exist and
            // are overwritten in place. Without placeholders, items are appended in arrival order.
            DataInsertionStrategy dataInsertionStrategy = isReset
                ? DataInsertionStrategy.Reset
                : ShouldUsePlaceholders
                    ? DataInsertionStrategy.ReplaceRange
                    : DataInsertionStrategy.Append;

            // The page number is taken and advanced under the lock, so concurrent callers each get
            // a distinct page.
            pageNumber = _nextPageToLoad++;
            pageLoadRequest = new PageLoadRequest(
                pageNumber,
                dataInsertionStrategy,
                new CancellationTokenSource());
            _pageLoadRequests[pageLoadRequest.Id] = pageLoadRequest;
            // The count goes up by a full PageSize when the request is made, not by the number of
            // items returned. A short last page still counts as a full page.
            TotalItemsRequested += PageSize;
        }

        // Placeholders are added before the load starts. Their dispatch is queued ahead of the
        // page's own insertion, which means ReplaceRange finds the slots already in place.
        if (isReset)
            _dispatcher.Dispatch(() => _items?.SetItems(null));
        if (ShouldUsePlaceholders)
            AddPlaceholders(pageNumber);

        // Fire and forget the page loading
        ExecutePageLoadRequestAsync(pageLoadRequest);

        // The request is already registered, so this notification reflects the new pending count.
        HandleObservableStateChanges();
    }

    private async Task ExecutePageLoadRequestAsync(PageLoadRequest request)
    {
        LogPageLoadStarted(_logger, request.PageNumber, typeof(T).Name);

        try
        {
            IEnumerable<T> items = await
                LoadPageAsync(
                    request.PageNumber,
                    request.Cancellation.Token).ConfigureAwait(false);
            // A load that finishes normally after cancellation is treated as cancelled, and its
            // items are discarded.
            if (request.Cancellation.IsCancellationRequested)
                HandlePageCanceled(request);
            else
                HandlePageLoaded(request, items);
        }
        catch (OperationCanceledException)
        {
            HandlePageCanceled(request);
        }
        catch (Exception ex)
        {
            HandlePageFailed(request, ex);
        }
        finally
        {
            // The request is removed only after the success, cancel or failure handling has run.
            // The ContainsKey check in HandlePageLoaded depends on the entry still being present
            // during that handling.
            lock (_lock)
                _pageLoadRequests.Remove(request.Id);
            request.Dispose();
            HandleObservableStateChanges();
        }
    }

    private void HandlePageLoaded(PageLoadRequest request, IEnumerable<T> items)
    {
        LogPageLoadSucceeded(_logger, request.PageNumber, typeof(T).Name);

        lock (_lock)
        {
            // If ResetPageLoadState cleared the dictionary while this load was running, the entry
            // is gone and the stale page must not be inserted.
            if (!_pageLoadRequests.ContainsKey(request.Id))
                return; // Was canceled
        }

        _dispatcher.Dispatch(() =>
        {
            // This runs later on the dispatcher, so _items may have been detached by then. That is
            // why each branch tolerates null.
            if (request.DataInsertionStrategy == DataInsertionStrategy.Append)
                _items?.AddRange(items);
            else if (request.DataInsertionStrategy == DataInsertionStrategy.ReplaceRange)
            {
                int index = GetPageStartingIndex(request.PageNumber, PageSize);
                // This overwrites exactly PageSize slots starting where this page's placeholders
                // begin. For example, page 3 with PageSize 20 starts at index 40.
                _items?.ReplaceRange(index, PageSize, items);
            }
            else if (ShouldUsePlaceholders) // DataInsertionStrategy.Reset
                _items?.ReplaceRange(0, PageSize, items);
            else
                _items?.AddRange(items);
        });
        // This is called right after queuing the insertion, so the dispatched insertion may not
        // have run yet when the override executes.
        OnPageLoaded(request, items);
    }

    private void HandlePageCanceled(PageLoadRequest request)
    {
        LogPageLoadCanceled(_logger, request.PageNumber, typeof(T).Name);
        OnPageCanceled(request);
    }

    private void HandlePageFailed(PageLoadRequest request, Exception ex)
    {
        LogPageLoadFailed(_logger, request.PageNumber, typeof(T).Name, ex);
        OnPageFailed(request, ex);
    }

    private void AddPlaceholders(int pageNumber)
    {
        if (!ShouldUsePlaceholders)
            throw new InvalidOperationException("This PaginatedDataSource does not support placeholders.");

        int startingIndex = GetPageStartingIndex(pageNumber, PageSize);
        List<T> placeholders = new(PageSize);
        for (int i = 0; i < PageSize; i++)
            placeholders.Add(PlaceholderFactory(startingIndex + i));

        // The placeholders are built on the calling thread, but only the list mutation is
        // marshalled to the dispatcher.
        _dispatcher.Dispatch(() => _items?.AddRange(placeholders));
    }

    private void ResetPageLoadState()
    {
        lock (_lock)
        {
            foreach (PageLoadRequest pageLoadRequest in _pageLoadRequests.Values)
            {
                try
                {
                    // Each request is cancelled so its running load takes the cancel path. The
                    // finally block in ExecutePageLoadRequestAsync later removes and disposes it
                    // again.
                    pageLoadRequest.Cancel(); // Cancel any ongoing load requests
                    pageLoadRequest.Dispose();
                }
                catch
                {
                    // Ignore exceptions during disposal
                }
            }

            _pageLoadRequests.Clear();
            // This restores the initial one-burst limit used by the constructor, so a subclass has
            // to set the total again after a reset.
            TotalItemsAvailable = PageSize * _activeRequestLimit;
            TotalItemsRequested = 0;
            _nextPageToLoad = 1;
        }

        HandleObservableStateChanges();
    }

    private void ValidateOptions(IncrementalDataSourceOptions<T> options)
    {
        ArgumentNullException.ThrowIfNull(options.Dispatcher, nameof(options.Dispatcher));
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(options.PageSize, nameof(options.PageSize));
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(options.ActiveRequestLimit, nameof(options.ActiveRequestLimit));
    }

    /// <summary>
    /// Page numbers are 1-based. Page 1 maps to index 0, and page 4 with size 25 maps to index 75.
    /// </summary>
    private static int GetPageStartingIndex(int pageNumber, int pageSize) => (pageNumber - 1) * pageSize;

    private void SetItems(IObservableKeyedList<T>? newValue)
    {
        // If the same list is assigned again, nothing is raised.
        if (!SetProperty(ref _items, newValue, nameof(Items)))
            return;

        OnPropertyChanged(nameof(IsAttached));
        OnPropertyChanged(nameof(CanLoadNextPage));

        HandleObservableStateChanges();
    }

    private void HandleObservableStateChanges()
    {
        StateSnapshot previousSnapshot;
        StateSnapshot newSnapshot;

        lock (_lock)
        {
            previousSnapshot = _stateSnapshot;
            newSnapshot = GetStateSnapshot();

            // The snapshot is compared and replaced under the lock, so concurrent callers raise
            // each transition only once. Events are raised outside the lock.
            if (newSnapshot == previousSnapshot)
                return;

            _stateSnapshot = newSnapshot;
        }

        if (newSnapshot.IsAttached != previousSnapshot.IsAttached)
            OnPropertyChanged(nameof(IsAttached));
        if (newSnapshot.IsLoading != previousSnapshot.IsLoading)
            OnPropertyChanged(nameof(IsLoading));
        if (newSnapshot.AllItemsLoaded != previousSnapshot.AllItemsLoaded)
            OnPropertyChanged(nameof(AllItemsLoaded));
        if (newSnapshot.CanLoadNextPage != previousSnapshot.CanLoadNextPage)
            OnPropertyChanged(nameof(CanLoadNextPage));
        // The command's CanExecute reads CanLoadNextPage, so it is refreshed on the same
        // transition as that property.
        if (newSnapshot.CanLoadNextPage != previousSnapshot.CanLoadNextPage)
            LoadNextPageCommand.ChangeCanExecute();
    }

    private StateSnapshot GetStateSnapshot() => new(IsAttached, IsLoading, AllItemsLoaded, CanLoadNextPage);

    /// <summary>
    /// Snapshot of the state of the paginated data source. Used to determine when to raise property change notifications.
    /// </summary>
    // ReSharper disable once NotAccessedPositionalProperty.Local, UnusedAutoPropertyAccessor.Local
    private readonly record struct StateSnapshot(bool IsAttached, bool IsLoading, bool AllItemsLoaded, bool CanLoadNextPage);

    #endregion Private methods

    #region IIncrementalDataSourceInternal methods

    // Note: these methods are intended for use by the ItemsList<T> class only.

    /// <inheritdoc />
    void IIncrementalDataSourceInternal<T>.OnAttachedToList(IObservableKeyedList<T> attachedList)
    {
        // Re-attaching the list that is already held would otherwise clear its items for no
        // reason.
        if (attachedList == _items)
            return;

        // Clear old items if there were any
        attachedList.SetItems(null);
        SetItems(attachedList);
    }

    /// <inheritdoc />
    void IIncrementalDataSourceInternal<T>.OnDetachedFromList()
    {
        IObservableKeyedList<T>? detachedList = _items;
        if (detachedList is null)
            return;

        // The source is detached before the old list is cleared and pending loads are reset. This
        // makes pending dispatches see a null _items and skip inserting into the detached list.
        SetItems(null);

        // Clear old items
        detachedList.SetItems(null);

        ResetPageLoadState();
    }

    #endregion IIncrementalDataSourceInternal methods

    #region Logging

    [LoggerMessage(
        Level = LogLevel.Trace,
        Message = "Starting to load page {PageNumber} of '{TypeName}' data...")]
    private static partial void LogPageLoadStarted(ILogger logger, int pageNumber, string typeName);

    [LoggerMessage(
        Level = LogLevel.Trace,
        Message = "The request to load page {PageNumber} of '{TypeName}' data succeeded.")]
    private static partial void LogPageLoadSucceeded(ILogger logger, int pageNumber, string typeName);

    [LoggerMessage(
        Level = LogLevel.Trace,
        Message = "The request to load page {PageNumber} of '{TypeName}' data was canceled.")]
    private static partial void LogPageLoadCanceled(ILogger logger, int pageNumber, string typeName);

    [LoggerMessage(
        Level = LogLevel.Error,
        Message = "The request to load page {PageNumber} of '{TypeName}' data failed with an exception.")]
    private static partial void LogPageLoadFailed(ILogger logger, int pageNumber, string typeName, Exception ex);

    #endregion Logging
}
