/*
 * Keeps the game search grid loading remote pages until its visible area is filled. SizeChanged,
 * OnAppearing and subscriptions made in OnAppearing and removed in OnDisappearing all re-run the
 * fill check. The subscriptions fire when CanLoadNextPage changes or Zendavia focus turns on. Each
 * check stops once twenty pages' worth of items has been requested.
 */
using System.ComponentModel;
using Zendavia.Controls.Layout;
using Zendavia.DataSources;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class GameSearchPage : CoreContentPage
{
    /// <summary>
    /// With a page size of 20, auto-fill stops after 400 items have been requested.
    /// </summary>
    const int _maxAutoFillPages = 20;
    private readonly GameSearchViewModel _viewModel;

    public GameSearchPage(GameSearchViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;
        ZendaviaGamesCollection.SizeChanged += (_, _) => FillViewport();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        _viewModel.IncrementalDataSource.PropertyChanged += OnDataSourceChanged;
        _viewModel.PropertyChanged += OnViewModelChanged;
        Dispatcher.Dispatch(FillViewport);
    }

    protected override void OnDisappearing()
    {
        _viewModel.IncrementalDataSource.PropertyChanged -= OnDataSourceChanged;
        _viewModel.PropertyChanged -= OnViewModelChanged;
        base.OnDisappearing();
    }

    /// <summary>
    /// When an append load completes, keep filling if the viewport still
    /// has empty space.
    /// </summary>
    private void OnDataSourceChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(GameSearchIncrementalDataSource.CanLoadNextPage))
            Dispatcher.Dispatch(FillViewport);
    }

    private void OnViewModelChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(GameSearchViewModel.IsZendaviaFocus) &&
            _viewModel.IsZendaviaFocus)
        {
            Dispatcher.Dispatch(FillViewport);
        }
    }

    /// <summary>
    /// If the collection cannot fill its visible area, request the next
    /// remote page. Capped to avoid runaway fetching when rows do not scroll.
    /// </summary>
    private void FillViewport()
    {
        var collection = ZendaviaGamesCollection;
        var dataSource = _viewModel.IncrementalDataSource;
        // An unmeasured collection returns here, and SizeChanged retries once it has a size.
        if (!_viewModel.IsZendaviaFocus || !dataSource.CanLoadNextPage
            || collection.Width <= 0 || collection.Height <= 0)
        {
            return;
        }

        if (dataSource.TotalItemsRequested >= dataSource.PageSize * _maxAutoFillPages)
            return;

        var columnWidth = collection.ItemWidth + collection.ItemSpacing;
        var rowHeight = collection.ItemHeight + collection.ItemSpacing;
        // Adding one spacing allows for the missing gap after the last column: width 350, item
        // 100, spacing 10 gives 360 / 110 = 3.27, so 3 columns.
        var columns = Math.Max(1, (int)Math.Floor((collection.Width + collection.ItemSpacing) / columnWidth));
        // Height 500 with row 160 gives 3.125, rounded up to 4, plus one spare row makes 5.
        var visibleRows = (int)Math.Ceiling(collection.Height / rowHeight) + 1;

        var itemsNeeded = columns * visibleRows;
        // Requests one page per call, and the CanLoadNextPage change triggers the next check.
        if (_viewModel.ZendaviaGamesSource.Count < itemsNeeded)
            dataSource.LoadNextPage();
    }
}
