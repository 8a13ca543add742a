/*
 * Combines platform, genre and metadata sections with a name search into one predicate over
 * inventory games, and converts that state to and from the account filter DTO and a server-side
 * query. Both constructors leave the three sections registered in Sections; the DTO one first
 * fills their sets from the DTO. Filtering keeps only sections with non-empty sets, then rejects
 * hidden games unless Hidden is selected, requires every active section to accept the game, and
 * matches the search text case-insensitively.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Filtering;

public class LibraryFilter
{
    public string Name { get; set; } = string.Empty;
    public string SearchQuery { get; set; } = string.Empty;
    public PlatformSection PlatformsSection { get; set; } = new();
    public GenreSection GenresSection { get; set; } = new();
    public MetadataSection MetadataSection { get; set; } = new();

    public Collection<IFilterSection> Sections { get; set; } = [];

    public LibraryFilter()
    {
        Sections.Add(PlatformsSection);
        Sections.Add(GenresSection);
        Sections.Add(MetadataSection);
    }

    public LibraryFilter(AccountGameFilterDto filterDto, string? query = null)
    {
        Name = filterDto.Name;
        SearchQuery = string.IsNullOrEmpty(query) ? "" : query;

        // Each defined flag value set in the DTO, except None, becomes one unflagged platform
        // entry; a source filter with two platform bits set yields two entries.
        foreach (GamePlatformType type in Enum.GetValues(typeof(GamePlatformType)))
        {
            if (filterDto.SourceFilter.HasFlag(type) && type != GamePlatformType.None)
            {
                PlatformsSection.FilterSet.Add(ProductSourceTypes.PlatformEnumToUnflaggedPlatformEnum(type));
            }
        }

        // Replaces the genre set outright; duplicate genre ids in the DTO collapse into one entry.
        GenresSection.FilterSet = filterDto.Genres.ToHashSet();
        if (filterDto.Favorite)
        {
            MetadataSection.FilterSet.Add(GameMetadataBoolean.Favorite);
        }

        if (filterDto.Hidden)
        {
            MetadataSection.FilterSet.Add(GameMetadataBoolean.Hidden);
        }

        if (filterDto.HasMods)
        {
            MetadataSection.FilterSet.Add(GameMetadataBoolean.HasMods);
        }

        if (filterDto.Installed)
        {
            MetadataSection.FilterSet.Add(GameMetadataBoolean.Installed);
        }

        Sections.Add(PlatformsSection);
        Sections.Add(GenresSection);
        Sections.Add(MetadataSection);
    }

    public IEnumerable<InventoryGame> GetFilteredGames(IEnumerable<InventoryGame> games)
    {
        // Both constructors register three sections, so this shortcut is reached only when
        // Sections has been emptied or reassigned and no search text is set.
        if (Sections.Count == 0 && string.IsNullOrEmpty(SearchQuery))
        {
            return games;
        }

        List<IFilterSection> activeSections = Sections.Where(section => section.Any()).ToList();
        Func<InventoryGame, bool> predicate = BuildPredicate(activeSections, SearchQuery, IncludeHidden);

        // DistinctBy keeps the first game for each Id in input order, so a game listed twice
        // appears once.
        IEnumerable<InventoryGame> filtered = games.Where(predicate).DistinctBy(game => game.Id);

        if (activeSections.Any(section => section.NeedsDistinct))
        {
            filtered = filtered.DistinctBy(x => x.Id);
        }

        return filtered;
    }

    /// <summary>
    /// Returns true when the game would be kept, rebuilding the active-section list and predicate
    /// on every call.
    /// </summary>
    public bool GameShouldBeFiltered(InventoryGame game)
    {
        IReadOnlyList<IFilterSection> activeSections = Sections.Where(s => s.Any()).ToList();
        return BuildPredicate(activeSections, SearchQuery, IncludeHidden)(game);
    }

    private static Func<InventoryGame, bool> BuildPredicate(
        IReadOnlyList<IFilterSection> activeSections,
        string searchQuery,
        bool includeHidden)
    {
        bool hasSearch = !string.IsNullOrEmpty(searchQuery);

        return game =>
        {
            if (!includeHidden && game.Hidden)
            {
                return false;
            }

            // Sections combine with AND, values within a section with OR: genres {1,2} plus one
            // platform keeps games with genre 1 or 2 and that platform.
            if (activeSections.Any(section => !section.GameShouldBeFiltered(game)))
            {
                return false;
            }

            // An empty search matches everything; otherwise the name must contain the text
            // ignoring case, so "ark" matches "Dark Room".
            return !hasSearch ||
                   game.Name.Contains(searchQuery, StringComparison.OrdinalIgnoreCase);
        };
    }

    private bool IncludeHidden => MetadataSection.FilterSet.Contains(GameMetadataBoolean.Hidden);

    public bool Any()
    {
        return Sections.Any(section => section.Any());
    }

    /// <summary>
    /// OR-s each platform, converted back to its flag, onto None; an empty set yields None.
    /// </summary>
    public GamePlatformType GetSourceFilter()
    {
        return PlatformsSection.FilterSet.Aggregate(GamePlatformType.None,
            (current, platform) => current | ProductSourceTypes.UnflaggedPlatformEnumToPlatformEnum(platform));
    }

    public AccountGameFilterDto ToDto()
    {
        return new AccountGameFilterDto
        {
            Name = Name,
            FilterType = string.Empty,
            SourceFilter = GetSourceFilter(),
            Genres = GenresSection.FilterSet.ToArray(),
            Hidden = MetadataSection.FilterSet.Contains(GameMetadataBoolean.Hidden),
            Favorite = MetadataSection.FilterSet.Contains(GameMetadataBoolean.Favorite),
            HasMods = MetadataSection.FilterSet.Contains(GameMetadataBoolean.HasMods),
            Installed = MetadataSection.FilterSet.Contains(GameMetadataBoolean.Installed)
        };
    }

    /// <summary>Builds a server-side <see cref="GameQuery"/> from the current filter state.</summary>
    public GameQuery ToQuery()
    {
        // Empty search, no platforms and no genres are sent as null rather than empty values, and
        // whitespace-only search text counts as empty.
        long[] genres = GenresSection.FilterSet.ToArray();
        GamePlatformType sourceFilter = GetSourceFilter();

        return new GameQuery
        {
            Search = string.IsNullOrWhiteSpace(SearchQuery) ? null : SearchQuery,
            SourceFilter = sourceFilter != GamePlatformType.None ? sourceFilter : null,
            Genres = genres.Length > 0 ? genres : null,
            Hidden = MetadataSection.FilterSet.Contains(GameMetadataBoolean.Hidden),
            Favorite = MetadataSection.FilterSet.Contains(GameMetadataBoolean.Favorite),
            HasMods = MetadataSection.FilterSet.Contains(GameMetadataBoolean.HasMods)
        };
    }
}
