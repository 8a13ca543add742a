/*
 * Drives an organization home page: it loads the organization's featured games and its most
 * recently played game from the home service. It then shows a three-game window over the featured
 * list that two commands rotate in either direction. _featuredGames is the source list,
 * ViewedGames holds the visible window, and _endIndex tracks where the window's last item sits in
 * the source, so InitializeAsync must run before the scroll commands.
 */
using Zendavia.Enums;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;
using Zendavia.Services.Organizations;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Organizations;

    public partial class HomeViewModel : ViewModelBase
    {
        private readonly IHomeService _homeService;
        private List<StoreGameSummary> _featuredGames = new List<StoreGameSummary>();

        /// <summary>
        /// Featured-list index of the rightmost visible game; it starts at 2 because the first
        /// window shows items 0, 1 and 2.
        /// </summary>
        private int _endIndex = 2;

        [ObservableProperty]
        private bool _canScrollGames;

        [ObservableProperty]
        private bool _hasPlayedGame;

        [ObservableProperty]
        public partial ObservableCollection<StoreGameSummary> ViewedGames { get; set; } = [];

        [ObservableProperty]
        private InventoryGame _lastPlayedGame;

        [ObservableProperty]
        private string _timePlayedString;

        public HomeViewModel(
            ViewModelDeps deps,
            IHomeService homeService)
            : base(deps)
        {
            _homeService = homeService;
        }

        /// <summary>
        /// Loads the organization home-page data: featured games (limited to the viewed count) and the most
        /// recently played game.
        /// </summary>
        public override async Task InitializeAsync()
        {
            SetIsBusy(true);
            _featuredGames = await _homeService.GetOrganizationGames(Identifier);
            // Scrolling is offered only when there are more games than the three-slot window.
            CanScrollGames = _featuredGames.Count > 3;
            if (_featuredGames.Any())
            {
                // With 5 games this copies items 0 to 2, and with 2 games it copies both; with no
                // games ViewedGames stays empty.
                ViewedGames = [.._featuredGames.GetRange(0, CanScrollGames ? 3 : _featuredGames.Count)];
            }

            await GetLastPlayedGame();
            SetIsBusy(false);
        }

        private async Task GetLastPlayedGame()
        {
            var lastPlayed =  await _homeService.GetRecentlyPlayed(Identifier);
            if (lastPlayed != null)
            {
                // HasPlayedGame is only ever set to true here, so a null result leaves earlier
                // values in place.
                LastPlayedGame = lastPlayed;
                TimePlayedString = lastPlayed.PlayTimeString;
                HasPlayedGame = true;
            }
        }

        /// <summary>
        /// Scrolls the featured-games carousel one game to the right, advancing the end index with wraparound.
        /// </summary>
        [RelayCommand]
        public void RightCarrotClicked()
        {
            // Example with 5 games and end 2: the end becomes 3 and the window 0,1,2 becomes
            // 1,2,3. From end 4 the index reaches 5, fails the bounds test and wraps to 0.
            _endIndex++;
            if (_featuredGames.Count < _endIndex + 1)
            {
                _endIndex = 0;
            }

            ViewedGames.RemoveAt(0);
            ViewedGames.Add(_featuredGames[_endIndex]);
        }

        /// <summary>
        /// Scrolls the featured-games carousel one game to the left, with wraparound.
        /// </summary>
        [RelayCommand]
        public void LeftCarrotClicked()
        {
            int startIndex;
            // The new leftmost item is three places before the current end, wrapped around the
            // list. With 5 games and end 2, the sum is 2-3+5 = 4, so the window 0,1,2 becomes
            // 4,0,1.
            if (_endIndex - 3 < 0)
            {
                startIndex = _endIndex - 3 + _featuredGames.Count;
            }
            else
            {
                startIndex = _endIndex - 3;
            }

            ViewedGames.RemoveAt(2);
            ViewedGames.Insert(0, _featuredGames[startIndex]);
            // Steps the end back one, wrapping from 0 to the last index, so it again names the
            // rightmost visible game.
            if (_endIndex == 0)
            {
                _endIndex = _featuredGames.Count - 1;
            }
            else
            {
                _endIndex--;
            }

        }
    }
