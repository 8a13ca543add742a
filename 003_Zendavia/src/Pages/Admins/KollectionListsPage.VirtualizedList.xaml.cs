/*
 * Drives a virtualized admin list of kollection lists. LoadData asks ShopkeeperMetaHelpers for one
 * page and merges it into _items, the collection view's source, through UpdateCollection. It
 * returns the page's items, with retained ids rebuilt as new instances, and a has-more flag.
 * Setting Shopkeeper or Admins calls OnDataChanged. The search command and OnSearch both run the
 * view's RefreshCommand.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Flowly.Pagination;
using Zendavia.Controls.Cards;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Refit;

namespace Zendavia.Pages.Admins;

/// <summary>
/// Global kollection list management: list, create and manage lists.
/// </summary>
public partial class KollectionListsPage : CoreContentPage
{
	#region Properties

	/// <summary>
	/// Both bindable properties react to any change by calling OnDataChanged and ignore the old and
	/// new values.
	/// </summary>
	public static readonly BindableProperty ShopkeeperProperty =
		BindableProperty.Create(nameof(Shopkeeper), typeof(Shopkeeper), typeof(KollectionListsPage), null,
			propertyChanged: (b, _, _) => ((KollectionListsPage)b).OnDataChanged());

	public Shopkeeper? Shopkeeper
	{
		get => (Shopkeeper?)GetValue(ShopkeeperProperty);
		set => SetValue(ShopkeeperProperty, value);
	}

	public static readonly BindableProperty AdminsProperty =
		BindableProperty.Create(nameof(Admins), typeof(Admins), typeof(KollectionListsPage), null,
			propertyChanged: (b, _, _) => ((KollectionListsPage)b).OnDataChanged());

	public Admins? Admins
	{
		get => (Admins?)GetValue(AdminsProperty);
		set => SetValue(AdminsProperty, value);
	}

	private readonly ObservableCollection<AdminKollectionList> _items = [];
	private AdminListService.AdminKollectionListsPage? _lastPage;

	#endregion Properties

	#region Constructors

	public KollectionListsPage()
	{
		InitializeComponent();
		// This binding must come after InitializeComponent, which creates the view, so that
		// changes to _items reach the screen.
		KollectionListItemsView.CollectionView.ItemsSource = _items;

		// The search command can always execute and does the same as pulling to refresh.
		AdminUI.SearchCommand = new Command(_ => KollectionListItemsView.VirtualizedItemsView.RefreshCommand.Execute(null), _ => true);
	}

	#endregion Constructors

	#region Event Handlers

	private void OnNewClicked(object? sender, EventArgs e)
		=> NavigationHelpers.ItemTapped(typeof(KollectionListPage), Shopkeeper, 0, Admins);

	private async void OnToolsClicked(object? sender, EventArgs e)
	{
		try
		{
			ZendaviaWork.ShowPopup(new KollectionListManagementPage
			{
				Shopkeeper = Shopkeeper
			});
		}
		catch (Exception exc)
		{
			await LogEvent("Kollection List Management Error", exc, showAlert: true);
		}
	}

	#endregion Event Handlers

	#region Methods

	protected override async Task OnDataReceived()
	{
		await base.OnDataReceived();
	}

	protected override async Task<(IVirtualizedItem[] items, bool hasMore)> LoadData(VirtualizedQuery query)
	{
		try
		{
			// allowRemoteFallback is false, so this call does not request a remote fallback.
			var result = await ShopkeeperMetaHelpers.ListKollectionListsPageAsync(
				PaginationQueryHelpers.ToAdminListQuery(query),
				allowRemoteFallback: false);

			// UpdateCollection applies the page to _items and reports which ids were kept.
			var (baseNewItems, retainedIds) = UpdateCollection(_items, result.Items);
			var newItems = PreserveMutableFields(baseNewItems, retainedIds);
			_lastPage = result;

			return (newItems, result.HasMore);
		}
		catch (Exception e)
		{
			await LogEvent("Kollection Lists screen failed to load", e, showAlert: true);
			// On failure the view gets no items and hasMore false, and _lastPage keeps the
			// previous page.
			return ([], false);
		}
	}

	private static AdminKollectionList[] PreserveMutableFields(
		IReadOnlyList<AdminKollectionList> freshItems,
		HashSet<int> retainedIds)
	{
		var map = retainedIds.ToHashSet();
		var items = new AdminKollectionList[freshItems.Count];
		for (var i = 0; i < freshItems.Count; i++)
		{
			var nextItem = freshItems[i];
			// With retainedIds {3}, the fresh item with Id 3 becomes a new object with the same
			// field values, while Id 5 is passed through as the same instance.
			items[i] = map.Contains(nextItem.Id)
				? new AdminKollectionList
				{
					Id = nextItem.Id,
					Name = nextItem.Name,
					Description = nextItem.Description,
					Enabled = nextItem.Enabled,
					Featured = nextItem.Featured,
					ZendaviaPlus = nextItem.ZendaviaPlus,
					KreatorUid = nextItem.KreatorUid,
					CreatedAt = nextItem.CreatedAt,
					LastModified = nextItem.LastModified,
					SortOrder = nextItem.SortOrder,
					GameCount = nextItem.GameCount,
					Variants = nextItem.Variants,
					VariantString = nextItem.VariantString,
					Trending = nextItem.Trending,
				}
				: nextItem;
		}

		return items;
	}

	protected override Task OnSearch(string? query)
	{
		KollectionListItemsView.VirtualizedItemsView.RefreshCommand.Execute(null);
		return Task.CompletedTask;
	}

	#endregion Methods
}
