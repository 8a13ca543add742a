/*
 * Builds the local library's filter sections, platform then genre. Both are seeded from a saved
 * filter's sets, or from a new LibraryFilter when none is given. A separate awaitable step
 * initializes any built sections that support async setup, one after another.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Enums.Filters;
using Zendavia.ViewModels.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Library.FilterStrategies
{
    public sealed class LocalLibraryFilterStrategy : ILocalLibraryFilterStrategy
    {
        private readonly ViewModelDeps _deps;
        private readonly IGamingGenreService _gamingGenreService;
        /// <summary>
        /// Archived is placed first, then the regular platforms; Distinct keeps the first
        /// occurrence, so if the regular list also holds Archived it still appears once, at the
        /// front.
        /// </summary>
        private readonly IReadOnlyList<UnflaggedGamePlatformType> _availablePlatforms = new[] { UnflaggedGamePlatformType.Archived }
            .Concat(GamePlatformTypeConfiguration.RegularPlatforms)
            .Distinct()
            .ToList();
        
        public LocalLibraryFilterStrategy(ViewModelDeps deps, IGamingGenreService gamingGenreService)
        {
            _deps = deps;
            _gamingGenreService = gamingGenreService;
        }

        /// <summary>
        /// A lazy iterator: sections are created only when enumerated and afresh on each pass, and
        /// unlike the general strategy there is no metadata section.
        /// </summary>
        public IEnumerable<LibraryFilterViewModelSection> BuildSections(
            Action<LibraryFilterViewModelSection> selectSection,
            Action filterChanged,
            Zendavia.Filtering.LibraryFilter? existingFilter = null)
        {
            var currentFilter = existingFilter ?? new Zendavia.Filtering.LibraryFilter();
            
            // Platform
            yield return new PlatformViewModelSection(
                _deps,
                selectSection,
                filterChanged,
                _availablePlatforms,
                currentFilter.PlatformsSection.FilterSet);
            
            // Genre
            yield return new GenreViewModelSection(
                _deps,
                selectSection,
                filterChanged,
                _gamingGenreService.Genres.Values,
                currentFilter.GenresSection.FilterSet);
        }

        public async Task InitializeSectionsAsync(IEnumerable<LibraryFilterViewModelSection> sections)
        {
            foreach (var section in sections.OfType<IAsyncInitializableSection>())
            {
                await section.InitializeAsync();
            }
        }
    }
}
