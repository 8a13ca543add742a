/*
 * Runs the local game library page. An incremental data source pages local games from the library
 * service into a keyed list, and its filter is rebuilt whenever the filter view model reports a
 * change. The constructor attaches the source and requests a first page. InitializeAsync then
 * loads genres, builds and subscribes to the filter view model, and resets the source with an
 * empty filter. Commands open the details page, launch games, and add or delete user-created games
 * through window popups; Dispose removes the filter subscription.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Popups;
using Zendavia.Environmental;
using Zendavia.Analytics;
using Zendavia.DataSources;
using Zendavia.Filtering;
using Zendavia.Mvvm;
using Zendavia.Models.Accounts;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;
using Zendavia.Utilities.Observables;
using Zendavia.Utilities.Virtualization;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Library;
using Zendavia.ViewModels.LocalLibrary;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;

namespace Zendavia.ViewModels.Gamers
{
	public partial class LocalLibraryViewModel : NavigationEnabledViewModelBase
	{
		private readonly ILocalLibraryFilterViewModelBuilder _filterBuilder;
		private readonly ILocalLibraryService _localLibraryService;
		private readonly ILocalGameLauncherService _localGameLauncherService;
		private readonly IServiceProvider _serviceProvider;
		private readonly IZendaviaPlusGuard _zendaviaPlusGuard;
		private readonly IUserSession _userSession;
		private readonly IGamingGenreService _gamingGenreService;
		private readonly IZendaviaPopupPresenter _popupPresenter;

		/// <summary>
		/// In development environments this is true even when the session has no Plus flag.
		/// </summary>
		public bool HasZendaviaPlus => _userSession.HasZendaviaPlus || EnvironmentHelpers.IsDevelopment;

		/// <summary>
		/// The filter is replaced rather than mutated on each change, and every new instance is
		/// handed to the data source with SetFilter.
		/// </summary>
		private LibraryFilter _filter = new();

		/// <summary>
		/// Items are keyed by platform and external id, so a game with platform X and external id
		/// 42 gets the key "X:42".
		/// </summary>
		[ObservableProperty]
		private ObservableKeyedList<LocalGameDetails> _localGamesSource = new(new ListKeySelector<LocalGameDetails>(g => $"{g.Platform}:{g.ExternalId}"));

		[ObservableProperty]
		private LocalLibraryIncrementalDataSource _incrementalDataSource;

		[ObservableProperty]
		private LibraryFilterViewModel _libraryFilterViewModel;

		[ObservableProperty]
		private bool _filterActive;

		public LocalLibraryViewModel(
			ViewModelDeps deps,
			IShellManagementService shellManagementService,
			ILocalLibraryService localLibraryService,
			IGamingGenreService gamingGenreService,
			ILocalLibraryFilterViewModelBuilder filterBuilder,
			IDispatcher dispatcher,
			ILocalGameLauncherService localGameLauncherService,
			IServiceProvider serviceProvider,
			IZendaviaPlusGuard zendaviaPlusGuard,
			IUserSession userSession,
			IZendaviaPopupPresenter popupPresenter)
			: base(deps, shellManagementService)
		{
			_filterBuilder = filterBuilder;
			_localLibraryService = localLibraryService;
			_localGameLauncherService = localGameLauncherService;
			_serviceProvider = serviceProvider;
			_zendaviaPlusGuard = zendaviaPlusGuard;
			_userSession = userSession;
			_gamingGenreService = gamingGenreService;
			_popupPresenter = popupPresenter;

			// The source loads 200 items per page with an active request limit of 1.
			IncrementalDataSource = new(localLibraryService, gamingGenreService, new IncrementalDataSourceOptions<LocalGameDetails>
			{
				Dispatcher = dispatcher,
				Logger = Deps.LoggerFactory.CreateLogger<LocalLibraryIncrementalDataSource>(),
				PageSize = 200,
				ActiveRequestLimit = 1,
			});
			LocalGamesSource.AttachDataSource(IncrementalDataSource);
			// This first page is loaded before any filter is set, and InitializeAsync later resets
			// the source and loads again.
			LocalGamesSource.DataSource?.LoadNextPage();
		}

		public override async Task InitializeAsync()
		{
			// Genres are awaited before the filter view model is built.
			await _gamingGenreService.EnsureLoadedAsync();
			LibraryFilterViewModel = await _filterBuilder.BuildAsync(_filter);
			LibraryFilterViewModel.FilterChanged += FilterViewModelChanged;

			// After building, a fresh filter replaces the one passed to the builder, so the
			// builder's instance is no longer the one the data source holds.
			_filter = new LibraryFilter();
			IncrementalDataSource.SetFilter(_filter);
			IncrementalDataSource.Reset();
			FilterActive = false;
		}

		/// <summary>
		/// The event argument is ignored and the filter is regenerated from the view model. The
		/// source is not reset here, unlike in ClearFilter. The filter is active when it has any
		/// criterion or a non-empty search query.
		/// </summary>
		private void FilterViewModelChanged(object sender, LibraryFilter e)
		{
			_filter = LibraryFilterViewModel.GenerateFilter();
			IncrementalDataSource.SetFilter(_filter);
			FilterActive = _filter.Any() || _filter.SearchQuery != string.Empty;
		}

		[RelayCommand]
		private async Task EditGame(LocalGameDetails game)
		{
			await GoToPageAsync("LocalGameDetailsPage", NavigationPageName.LocalGameDetails, true, new()
			{
				{ "ActiveGame", ActivatorUtilities.CreateInstance<EditableLocalGameDetails>(_serviceProvider, game) }
			});
		}

		[RelayCommand]
		private async Task LaunchLocalGame(LocalGameDetails game)
		{
			if (game == null) return;
			// Waits 100 ms before handing the game to the launcher.
			await Task.Delay(100);
			await _localGameLauncherService.LaunchAsync(game);
		}

		[RelayCommand]
		private async Task NavigateToLocalGameDetails(LocalGameDetails game)
		{
			// This matches EditGame but also passes Editing as false.
			await GoToPageAsync("LocalGameDetailsPage", NavigationPageName.LocalGameDetails, true, new()
			{
				{ "ActiveGame", ActivatorUtilities.CreateInstance<EditableLocalGameDetails>(_serviceProvider, game) },
				{ "Editing", false }
			});
		}

		[RelayCommand]
		private async Task DeleteLocalGame(LocalGameDetails game)
		{
			// Games the user did not create return silently without a confirmation.
			if (!game.UserCreated)
				return;

			var confirmationPopup = new ActionConfirmationPopup(Strings.UserPages_LocalLibrary_Confirmation,
				$"{Strings.UserPages_LocalLibrary_DeleteGameSure} {game.Name}");

			var popupResult = await _popupPresenter.ShowSingleAsync<bool>(confirmationPopup, PopupHost.Window(Identifier));

			if (!popupResult.Result)
				return;

			// The game is deleted in the service first and then removed from the local list,
			// without reloading the source.
			await _localLibraryService.DeleteAsync(game.Id);
			LocalGamesSource.Remove(game);
		}

		[RelayCommand]
		private async Task CreateNewLocalGame()
		{
			var popup = new CreateLocalGamePopup(
				new CreateLocalGamePopupViewModel());

			var result = await _popupPresenter.ShowSingleAsync<LocalGameCreateRequest>(popup, PopupHost.Window(Identifier));

			// A null result means no create request came back, so nothing is added.
			if (result.Result == null)
				return;

			await _localLibraryService.AddAsync(result.Result);
			// Reset reloads the pages instead of inserting locally, so the new game appears where
			// the current filter places it.
			IncrementalDataSource.Reset();
		}

		[RelayCommand]
		private void OpenGameFilterPopup()
		{
			// The popup task is not awaited, so the command finishes at once.
			_popupPresenter.ShowSingleAsync(new LibraryFilterPopup(LibraryFilterViewModel), PopupHost.Window(Identifier));
		}

		[RelayCommand]
		private void ClearFilter()
		{
			LibraryFilterViewModel.ClearAll();
			FilterActive = false;

			// A fresh empty filter replaces the old one, and the source is reset so the unfiltered
			// list reloads.
			_filter = new LibraryFilter();

			IncrementalDataSource.SetFilter(_filter);
			IncrementalDataSource.Reset();
		}

		protected override void Dispose(bool disposing)
		{
			// LibraryFilterViewModel is null if InitializeAsync never ran, so there is nothing to
			// unsubscribe.
			if (disposing && LibraryFilterViewModel != null)
				LibraryFilterViewModel.FilterChanged -= FilterViewModelChanged;
			base.Dispose(disposing);
		}

	}
}
