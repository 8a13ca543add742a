using Zendavia.Mvvm;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Enums.Filters;
using Zendavia.ViewModels.Library;
using System;
using System.Collections.Generic;

namespace Zendavia.Services.Accounts.Library.FilterStrategies
{
    /// <summary>
    /// Filter sections for the cloud-streaming library: genre and a favorite/hidden metadata filter only,
    /// with no platform section.
    /// </summary>
    public class GeForceLibraryFilterStrategy : ILibraryFilterStrategy
    {
        private readonly ViewModelDeps _deps;
        private readonly IGamingGenreService _gamingGenreService;
        /// <summary>
        /// Only Favorite and Hidden are offered here, unlike the general library, which also offers
        /// Installed and HasMods.
        /// </summary>
        private readonly List<GameMetadataBoolean> _availableMetadata = [
            GameMetadataBoolean.Favorite,
            GameMetadataBoolean.Hidden
        ];
        
        public GeForceLibraryFilterStrategy(ViewModelDeps deps, IGamingGenreService gamingGenreService)
        {
            _deps = deps;
            _gamingGenreService = gamingGenreService;
        }
        
        /// <summary>
        /// Iterator method: sections are created lazily each time the result is enumerated, so
        /// enumerating twice builds new section instances.
        /// </summary>
        public IEnumerable<LibraryFilterViewModelSection> BuildSections(
            Action<LibraryFilterViewModelSection> selectSection,
            Action filterChanged,
            Zendavia.Filtering.LibraryFilter? existingFilter = null)
        {
            // Without an existing filter, sections bind to a fresh empty filter, so no selections
            // carry over.
            var currentFilter = existingFilter ?? new Zendavia.Filtering.LibraryFilter();
            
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
        }
    }
}
