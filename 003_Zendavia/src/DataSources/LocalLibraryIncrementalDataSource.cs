/*
 * Pages locally stored games into LocalGameDetails for an incrementally loading list. The base
 * class requests pages through LoadPageAsync, which turns the current filter into a query
 * expression, fetches that page and the total count from the local library service, reports the
 * total, and maps each game. SetFilter swaps the filter and then calls the base Reset.
 */
using CommunityToolkit.Maui.Core.Extensions;
using Zendavia.Filtering;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Utilities.Virtualization;
using LormeDor.Domain.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.DataSources
{
    public sealed class LocalLibraryIncrementalDataSource : IncrementalDataSource<LocalGameDetails>
    {
        private readonly ILocalLibraryService _localLibraryService;
        private readonly IGamingGenreService _gamingGenreService;

        /// <summary>
        /// Read afresh on every page load and replaced only through SetFilter, so it is never null
        /// after construction.
        /// </summary>
        private LibraryFilter _filter = new();

        public LocalLibraryIncrementalDataSource(ILocalLibraryService localLibraryService, IGamingGenreService gamingGenreService, IncrementalDataSourceOptions<LocalGameDetails> options) : base(options)
        {
            _localLibraryService = localLibraryService;
            _gamingGenreService = gamingGenreService;
        }

        public void SetFilter(LibraryFilter filter)
        {
            // A null filter becomes an empty one, which keeps BuildPredicate free of null checks;
            // Reset runs only after the new filter is stored, so later loads see it.
            _filter = filter ?? new LibraryFilter();
            Reset();
        }

        protected override async Task<IEnumerable<LocalGameDetails>> LoadPageAsync(int pageNumber, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            // Rebuilt for each page from whichever filter is current, so pages fetched after a
            // SetFilter use the new criteria.
            var predicate = BuildPredicate(_filter);
            var page = new PaginationQuery { PageNumber = pageNumber, PageSize = PageSize };
            var pageResult = await _localLibraryService.GetPageAsync(page, predicate, ct);

            SetTotalItemsAvailable(pageResult.TotalCount);

            // Select is deferred, so each game is mapped only as the caller enumerates the
            // returned sequence.
            return pageResult.Items.Select(ToLauncherGame);
        }

        private static System.Linq.Expressions.Expression<Func<LocalGame, bool>> BuildPredicate(LibraryFilter filter)
        {
            var platforms = filter.PlatformsSection.FilterSet;
            var genres = filter.GenresSection.FilterSet;

            // An empty section or a blank search disables that test; the flags and the lower-cased
            // query are computed once, so the lambda captures plain values.
            bool hasPlatforms = platforms.Count > 0;
            bool hasGenres = genres.Count > 0;
            bool hasSearch = !string.IsNullOrWhiteSpace(filter.SearchQuery);

            var rawQuery = (filter.SearchQuery ?? string.Empty).Trim();
            var qLower = rawQuery.ToLowerInvariant();

            // Sections combine with AND, and entries within a section combine with OR; search
            // matches the name or a non-null description case-insensitively. E.g. platforms {X}
            // with query " Zel " keep a platform-X game whose name contains "zel".
            return g =>
                (!hasPlatforms || platforms.Contains(g.Platform)) &&
                (!hasGenres || g.Genres.Any(gg => genres.Contains(gg.GenreId))) &&
                (!hasSearch ||
                    g.Name.ToLower().Contains(qLower) ||
                    (g.Description != null &&
                     g.Description.ToLower().Contains(qLower)));
        }

        private LocalGameDetails ToLauncherGame(LocalGame e)
        {
            // An unknown rating code yields no definition, so Rating stays null.
            var def = ParentalRatings.GetDefinition(e.RatingCode);

            var rating = def is null ? null : new ParentalRating
            {
                RatingBody = def.Code,
                RatingImage = def.Image,
                RatingName = def.Name
            };

            // A blank ExternalId falls back to the id's text. Media, publishers, developers, tags
            // and vibes are ordered by SortOrder, while genres keep their stored order, take names
            // from the genre service (empty when unknown) and start with FilterActive set to true.
            return new LocalGameDetails
            {
                Id = e.Id,
                Name = e.Name,
                Description = e.Description,
                ExternalId = !string.IsNullOrWhiteSpace(e.ExternalId) ? e.ExternalId : e.Id.ToString(),
                Platform = e.Platform,
                FilePath = e.FilePath,
                Cover = e.CoverFilePath,
                Background = e.BackgroundFilePath,
                BackgroundTitleCard = e.BackgroundTitleCardFilePath,
                Icon = e.IconFilePath,
                ReleaseDateUtc = e.ReleaseDateUtc,
                Rating = rating,
                Media = e.Media.OrderBy(m => m.SortOrder).Select(m => new GameMedium
                {
                    GuidId = m.Id,
                    MediumType = m.MediumType,
                    Medium = m.Medium,
                    VideoThumbnail = m.VideoThumbnail
                }).ToObservableCollection(),
                Genres = e.Genres.Select(a => new GamingGenre
                {
                    Id = a.GenreId,
                    Name = _gamingGenreService.Genres.TryGetValue(a.GenreId, out var genre) ? genre.Name : string.Empty,
                    FilterActive = true
                }).ToObservableCollection(),
                Publishers = e.Publishers.OrderBy(p => p.SortOrder).Select(p => new PublisherDto
                {
                    Name = p.Name
                }).ToObservableCollection(),
                Developers = e.Developers.OrderBy(d => d.SortOrder).Select(d => new DeveloperDto
                {
                    Name = d.Name
                }).ToObservableCollection(),
                Tags = e.Tags.OrderBy(t => t.SortOrder).Select(t => t.Value).ToObservableCollection(),
                Vibes = e.Vibes.OrderBy(v => v.SortOrder).Select(v => v.Value).ToObservableCollection(),
            };
        }
    }
}
