/*
 * Builds the general library's filter sections in this order: platform, genre, metadata and
 * subscription service. When a saved filter is given, it seeds the first three from that filter's
 * sets. The platform list is narrowed at build time to launchers that the launcher service reports
 * as supported, so it shrinks when a launcher isn't available. InitializeSectionsAsync is a
 * separate step that awaits the async setup of whichever built sections support it, one at a time.
 */
using Zendavia.Mvvm;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Library;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Library.FilterStrategies
{
    public class GeneralLibraryFilterStrategy : ILibraryFilterStrategy
    {
        private readonly ViewModelDeps _deps;
        private readonly IGamingGenreService _gamingGenreService;
        private readonly IGameSubscriptionServiceService _subscriptionService;
        private readonly IAlertService _alertService;
        private readonly ILibraryStore _libraryStore;
        private readonly ISharedGameLauncherService _gameLauncherService;
        
        /// <summary>
        /// Static and shared by every instance; the platforms that pass the availability filter
        /// keep this order.
        /// </summary>
        private static readonly IReadOnlyList<UnflaggedGamePlatformType> _candidatePlatforms =
        [
            UnflaggedGamePlatformType.Zendavia,
            UnflaggedGamePlatformType.Steam,
            UnflaggedGamePlatformType.Gog
        ];
        
        private readonly List<GameMetadataBoolean> _availableMetadata =
        [
            GameMetadataBoolean.Installed,
            GameMetadataBoolean.Hidden,
            GameMetadataBoolean.Favorite,
            GameMetadataBoolean.HasMods
        ];
        
        /// <summary>
        /// The library store is resolved by the LibraryType.General key and is handed only to the
        /// subscription service section.
        /// </summary>
        public GeneralLibraryFilterStrategy(
            ViewModelDeps deps,
            IGamingGenreService gamingGenreService,
            IGameSubscriptionServiceService subscriptionService,
            IAlertService alertService,
            [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
            ISharedGameLauncherService gameLauncherService)
        {
            _deps = deps;
            _gamingGenreService = gamingGenreService;
            _subscriptionService = subscriptionService;
            _alertService = alertService;
            _libraryStore = libraryStore;
            _gameLauncherService = gameLauncherService;
        }

        /// <summary>
        /// This is an iterator, so no section is built until the result is enumerated, and each
        /// enumeration builds new section objects and checks launcher availability again.
        /// </summary>
        public IEnumerable<LibraryFilterViewModelSection> BuildSections(
            System.Action<LibraryFilterViewModelSection> selectSection,
            System.Action filterChanged,
            Zendavia.Filtering.LibraryFilter? existingFilter = null)
        {
            // With no saved filter, a new LibraryFilter supplies the starting sets for the
            // platform, genre and metadata sections; the subscription section gets no filter
            // state.
            var currentFilter = existingFilter ?? new Zendavia.Filtering.LibraryFilter();
            
            // Platform
            yield return new PlatformViewModelSection(
                _deps,
                selectSection,
                filterChanged,
                GetAvailablePlatforms(),
                currentFilter.PlatformsSection.FilterSet);
            
            // Genre
            yield return new GenreViewModelSection(
                _deps,
                selectSection,
                filterChanged,
                _gamingGenreService.Genres.Values,
                currentFilter.GenresSection.FilterSet);
            
            // Metadata
            yield return new MetadataViewModelSection(
                _deps,
                selectSection,
                filterChanged,
                _availableMetadata,
                currentFilter.MetadataSection.FilterSet);
            
            // Subscription service
            yield return new SubscriptionServiceViewModelSection(
                _deps,
                selectSection,
                filterChanged,
                _subscriptionService,
                _alertService,
                _libraryStore);
        }

        public async System.Threading.Tasks.Task InitializeSectionsAsync(
            System.Collections.Generic.IEnumerable<LibraryFilterViewModelSection> sections)
        {
            // Sections that don't implement IAsyncInitializableSection are skipped, and the rest
            // are awaited in sequence, so a slow one delays those after it and an exception ends
            // the loop.
            foreach (var section in sections.OfType<IAsyncInitializableSection>())
            {
                await section.InitializeAsync();
            }
        }

        private IReadOnlyList<UnflaggedGamePlatformType> GetAvailablePlatforms()
        {
            // Example: if only Steam's launcher is supported, this returns a list holding just
            // Steam; if none are, the platform section gets an empty list.
            return _candidatePlatforms.Where(IsLauncherAvailable).ToList();
        }

        private bool IsLauncherAvailable(UnflaggedGamePlatformType platform)
        {
            var launcherKey = ProductSourceTypes.UnflaggedPlatformEnumToInternalName(platform);
            // A platform with no internal name can't be looked up in the launcher service, so it
            // counts as unavailable.
            if (string.IsNullOrWhiteSpace(launcherKey))
            {
                return false;
            }

            return _gameLauncherService.SupportsLauncher(launcherKey);
        }
    }
}
