/*
 * Keeps the bookmarks page's list of bookmarked games as card view models, backed by the store
 * service. RefreshAsync replaces the whole list, while the LoadMore command appends to it, with
 * IsLoading marking the fetch in progress. InitializeAsync only asks the page-information service
 * to show this page's help, which it builds from the PageInformation and OptOutKey members.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.PageInformation;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Organizations;

namespace Zendavia.ViewModels.Gamers;

public partial class BookmarkViewModel : NavigationEnabledViewModelBase, IPageWithInformation
{
    private readonly IStoreService _storeService;
	private readonly IPageInformationService _pageInformationService;

	[ObservableProperty]
	private ObservableCollection<PublicGameCardViewModel> games = [];

	[ObservableProperty]
	private bool isLoading = false;

	[ObservableProperty]
	private double currentScrollPosition = 0;

    public BookmarkViewModel(
		ViewModelDeps deps,
		IStoreService storeService,
		IShellManagementService shellManagementService,
		IPageInformationService pageInformationService) : base(deps, shellManagementService)
    {
        _storeService = storeService;
		_pageInformationService = pageInformationService;
    }

    public override async Task InitializeAsync()
    {
		await _pageInformationService.RequestShowAsync(this);
    }

    /// <summary>
    /// Replaces Games with a new collection built from the bookmarks, so the view gets one change
    /// for the Games property rather than one per item.
    /// </summary>
    public async Task RefreshAsync()
    {
        try
        {
			var bookmarks = await _storeService.GetBookmarkedGames();

			Games = [.. bookmarks.Select(game => new PublicGameCardViewModel(Deps, game, ShellManagementService))];

        }
        finally
        {
			SetIsBusy(false);
        }
    }

	[RelayCommand]
	private async Task LoadMore()
	{
		IsLoading = true;
		// The fetched items are copied into a list before the loop, so the same items are
		// enumerated for both the count check and the appends.
		List<Models.PublicGame> newGames = [.. await _storeService.GetBookmarkedGames(100)];
		if (newGames.Count() > 0)
		{
			foreach (var item in newGames)
			{
				// Items are added one at a time to the existing collection, so bound lists grow in
				// place and keep the items already shown.
				Games.Add(new PublicGameCardViewModel(Deps, item, ShellManagementService));
			}
		}
		IsLoading = false;
	}

	public Zendavia.Shared.Domain.Enums.OptOutKey OptOutKey => Zendavia.Shared.Domain.Enums.OptOutKey.BookmarksHelp;

	/// <summary>
	/// A new definition is built on every read. Its headings and bodies come from the localized
	/// string resources.
	/// </summary>
	public PageInformationDefinition PageInformation => new()
	{
		Title = Strings.Common_Popup_PageInfo_Bookmark_Title,
		Version = 1,
		InfoUrl = "https://support.example/s/article/What-Are-Bookmarks-and-How-Do-I-Use-Them",
		Sections =
		[
			new()
			{
				Heading = Strings.Common_Popup_PageInfo_Bookmark_SectionOneHeading,
				Body = Strings.Common_Popup_PageInfo_Bookmark_SectionOneBody,
			},
			new()
			{
				Heading = Strings.Common_Popup_PageInfo_Bookmark_SectionTwoHeading,
				Body = Strings.Common_Popup_PageInfo_Bookmark_SectionTwoBody,
			}
		],
	};
}
