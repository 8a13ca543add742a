// Stands in for the Zendavia backend's catalogue and account tables: the shape of seed.json, the
// small data file the stand-in server starts from.
using System.Text.Json;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace ZendaviaApi;

public sealed partial class Seed
{
    public List<SeedCountry> Countries { get; set; } = [];
    public List<SeedNamed> Languages { get; set; } = [];
    public List<SeedNamed> Genres { get; set; } = [];
    public List<SeedNamed> PlayerModes { get; set; } = [];
    public List<SeedNamed> Tags { get; set; } = [];
    public List<SeedOrganization> Organizations { get; set; } = [];
    public List<SeedGame> Games { get; set; } = [];
    public List<SeedKollection> Kollections { get; set; } = [];
    public List<SeedSkin> Skins { get; set; } = [];
    public List<SeedSubscriptionService> GameSubscriptionServices { get; set; } = [];
    public Dictionary<string, List<string>> FeatureFlagGroups { get; set; } = [];
    public List<SeedAccount> Accounts { get; set; } = [];
    /// <summary>Kai's premade queries.</summary>
    public List<Zendavia.Shared.Dtos.v1.Admins.AdminKaiQueryDto> KaiQueries { get; set; } = [];

    public static Seed Load(string path)
    {
        using var stream = File.OpenRead(path);
        return JsonSerializer.Deserialize<Seed>(stream, ApiJson.V2)
               ?? throw new InvalidDataException($"{path} holds no seed.");
    }
}

public sealed class SeedCountry
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string CurrencyIso { get; set; } = string.Empty;
    public string CountryCode { get; set; } = string.Empty;
}

/// <summary>Languages, genres, player modes and tags: an id and a name (a language adds its code,
/// a genre its power).</summary>
public sealed class SeedNamed
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Code { get; set; }
    public int Power { get; set; }
}

public sealed class SeedOrganization
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string? BusinessUrl { get; set; }
    /// <summary>The organization's own web application, which its card opens instead of its storefront.</summary>
    public string? ApplicationUrl { get; set; }
    public string? Logo { get; set; }
    public string? Icon { get; set; }
}

public sealed class SeedGame
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public long OrganizationId { get; set; }
    public string? Summary { get; set; }
    public string? Description { get; set; }
    public DateTime? ReleaseDate
    {
        get => _releaseDate;
        // Seed dates carry no zone; they are UTC dates.
        set => _releaseDate = value is { } d ? DateTime.SpecifyKind(d, DateTimeKind.Utc) : null;
    }

    private DateTime? _releaseDate;
    public decimal Price { get; set; }
    public decimal? Sale { get; set; }
    public string? Cover { get; set; }
    public string? Background { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public string? Icon { get; set; }
    public string? TitleCard { get; set; }
    public List<long> GenreIds { get; set; } = [];
    public List<long> PlayerModeIds { get; set; } = [];
    public List<long> TagIds { get; set; } = [];
    public List<string> Developers { get; set; } = [];
    public List<string> Publishers { get; set; } = [];
    public SeedRating? Rating { get; set; }
    public bool ModSupport { get; set; }
    public List<SeedGamePlatform> Platforms { get; set; } = [];
    public SeedFeatured? Featured { get; set; }
    public List<Zendavia.Shared.Dtos.v1.GameMediumDto> Media { get; set; } = [];
    /// <summary>Mods of a mod-capable game, as its mod pages show them.</summary>
    public List<Zendavia.Shared.Dtos.v1.Gamers.Mods.GameModDetailsDto> Mods { get; set; } = [];
}

public sealed class SeedRating
{
    public long Id { get; set; }
    public string? RatingBody { get; set; }
    public string? RatingName { get; set; }
}

/// <summary>Where a game can be had: a product source's internal name (ProductSourceTypes) and the
/// game's id there.</summary>
public sealed class SeedGamePlatform
{
    public string InternalName { get; set; } = string.Empty;
    public string ExternalId { get; set; } = string.Empty;
    public string? StorePageUrl { get; set; }
    /// <summary>When the catalogue got the game on this source.</summary>
    public DateTime CreatedDate { get; set; }
}

public sealed class SeedFeatured
{
    public int SortOrder { get; set; }
    public Zendavia.Shared.Enums.CoverType CoverType { get; set; }
}

public sealed class SeedKollection
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public long SortOrder { get; set; }
    public long Variant { get; set; }
    public List<long> GameIds { get; set; } = [];
    /// <summary>The admin console's flags on the list: a desktop list, enabled, with no special place, unless the seed says otherwise.</summary>
    public bool Enabled { get; set; } = true;
    public bool IsMobile { get; set; }
    public bool Featured { get; set; }
    public bool Trending { get; set; }
    public bool ZendaviaPlus { get; set; }
}

public sealed class SeedSkin
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public long Priority { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}

/// <summary>A game subscription service a gamer can say they have, on a product source.</summary>
public sealed class SeedSubscriptionService
{
    public long Id { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public string InternalName { get; set; } = string.Empty;
    public string ProductSource { get; set; } = string.Empty;
}

public sealed class SeedAccount
{
    public string Email { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public long CountryId { get; set; } = CountryIds.US;
    public long LanguageId { get; set; } = LanguageIds.English;
    /// <summary>The account's first role (AccountRoleDto.Role); the admin console opens for Admin.</summary>
    public Zendavia.Shared.Enums.Role Role { get; set; }
    /// <summary>Roles the account holds beside Role (the admin also holds Gamer).</summary>
    public List<Zendavia.Shared.Enums.Role> OtherRoles { get; set; } = [];
    public List<SeedFamilyProfile> FamilyProfiles { get; set; } = [];
    /// <summary>Games the primary profile holds an entitlement for, each on one of the game's platforms.</summary>
    public List<SeedOwnedGame> OwnedGames { get; set; } = [];
    /// <summary>Emails of the accounts whose primary profiles are this one's friends.</summary>
    public List<string> Friends { get; set; } = [];
}

public sealed class SeedFamilyProfile
{
    public string DisplayName { get; set; } = string.Empty;
    public AgeGroupId AgeGroupId { get; set; }
    public string? Pin { get; set; }
}

/// <summary>An entitlement a seeded account starts with: a catalogue game on one of its platforms
/// (a product source's internal name).</summary>
public sealed class SeedOwnedGame
{
    public long GameId { get; set; }
    public string InternalName { get; set; } = string.Empty;
}
