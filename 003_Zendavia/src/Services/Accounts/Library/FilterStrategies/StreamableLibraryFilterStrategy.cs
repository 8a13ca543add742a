/*
 * Yields the streamable library's filter sections lazily, in the order platform, genre and
 * metadata. Their selections come from a saved filter, or from a new LibraryFilter when none is
 * passed. Nothing here initializes sections asynchronously.
 */
using Zendavia.Mvvm;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Enums.Filters;
using Zendavia.ViewModels.Library;
using System;
using System.Collections.Generic;

namespace Zendavia.Services.Accounts.Library.FilterStrategies
{
    /// <summary>
    /// Filter sections for the streamable library: a fixed platform list of GeForce NOW and Xbox Cloud, plus
    /// genre and favorite/hidden metadata.
    /// </summary>
    public class StreamableLibraryFilterStrategy : ILibraryFilterStrategy
    {
        private readonly ViewModelDeps _deps;
        private readonly IGamingGenreService _gamingGenreService;
        /// <summary>
        /// A fixed list, unlike the general library's, which is filtered by launcher support; both
        /// streaming platforms are always offered.
        /// </summary>
        private readonly IReadOnlyList<UnflaggedGamePlatformType> _availablePlatforms = [
            UnflaggedGamePlatformType.GeForceNOW,
            UnflaggedGamePlatformType.XboxCloud
        ];
        /// <summary>
        /// A per-instance list handed straight to the metadata section, so the section receives the
        /// options in this order.
        /// </summary>
        private readonly List<GameMetadataBoolean> _availableMetadata = [
            GameMetadataBoolean.Favorite,
            GameMetadataBoolean.Hidden
        ];
        
        public StreamableLibraryFilterStrategy(ViewModelDeps deps, IGamingGenreService gamingGenreService)
        {
            _deps = deps;
            _gamingGenreService = gamingGenreService;
        }
        
        /// <summary>
        /// Each enumeration builds new section view models, so a caller that enumerates twice gets
        /// two separate sets.
        /// </summary>
        public IEnumerable<LibraryFilterViewModelSection> BuildSections(
            Action<LibraryFilterViewModelSection> selectSection,
            Action filterChanged,
            Zendavia.Filtering.LibraryFilter? existingFilter = null)
        {
            // A null existingFilter falls back to a new LibraryFilter, whose platform, genre and
            // metadata sets seed the three sections.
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
