/*
 * Registers Mapster rules that turn store, inventory, search, public, profile and mod DTOs into
 * app models, mostly by naming destination members the mapping must leave untouched. Several DTOs
 * feed the same model, such as StoreGameSummary, SearchGame, InventoryGame and GameModSummary, and
 * each pair has its own ignore list. The two InventoryGame mappings add an AfterMapping step that
 * chooses the default source and fills MetadataLookup. That step reads dest.Sources,
 * dest.PreferredSource and the boolean flags, so it relies on Mapster having copied the members
 * first.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Accounts.Profiles;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts.Profiles;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Dtos.v1.Stores;
using Zendavia.Shared.Enums.Filters;
using InventoryGameSource = Zendavia.Models.Accounts.Inventories.InventoryGameSource;
using Mapster;

namespace Zendavia.Mappers.v1;

public class GameRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // STORE GAME TRANSLATIONS
        config.NewConfig<StoreGameSummaryDto, StoreGameSummary>()
            .Ignore(dest => dest.Rating)
            .Ignore(dest => dest.Developers)
            .Ignore(dest => dest.Publishers);

        // INVENTORY GAME TRANSLATIONS
        config.NewConfig<EntitlementGameDto, InventoryGame>()
            .Ignore(dest => dest.Background)
            .Ignore(dest => dest.OriginalReleaseDateUtc)
            .Ignore(dest => dest.BuildInfo)
            .Ignore(dest => dest.Running)
            .Ignore(dest => dest.PathAlias)
            .AfterMapping((src, dest) =>
            {
                // If default source not null find default source in sources list and set
                if (src.DefaultSource != null)
                {
                    // The match is by InternalName against the already mapped dest.Sources, so the
                    // instance inside the list is flagged, not a fresh copy of src.DefaultSource.
                    // Example: sources named "a" and "b" with a source default of "b" make the "b"
                    // entry IsDefault and DefaultSource; if two share a name, the first wins.
                    InventoryGameSource defaultSource = dest.Sources.FirstOrDefault(a => a.InternalName == src.DefaultSource.InternalName);
                    if (defaultSource != null)
                    {
                        defaultSource.IsDefault = true;
                        dest.DefaultSource = defaultSource;
                    }
                    else
                    {
                        // With no name match, the fallback is PreferredSource, and no source in
                        // the list gets IsDefault set here.
                        dest.DefaultSource = dest.PreferredSource;
                    }
                }
                else
                {
                    dest.DefaultSource = dest.PreferredSource;
                }
                
                // Each true flag adds one enum value to MetadataLookup. This mapping checks three
                // flags: Favorite, Hidden and HasMods.
                if (dest.Favorite)
                    dest.MetadataLookup.Add(GameMetadataBoolean.Favorite);
                
                if (dest.Hidden)
                    dest.MetadataLookup.Add(GameMetadataBoolean.Hidden);
                
                if (dest.HasMods)
                    dest.MetadataLookup.Add(GameMetadataBoolean.HasMods);
            });

        // Uses the same default-source logic as the entitlement mapping. HasMods is ignored here,
        // so only Favorite and Hidden can reach MetadataLookup.
        config.NewConfig<StreamableGameDto, InventoryGame>()
            .Ignore(dest => dest.OrganizationId)
            .Ignore(dest => dest.PlayTime)
            .Ignore(dest => dest.Background)
            .Ignore(dest => dest.OriginalReleaseDateUtc)
            .Ignore(dest => dest.BuildInfo)
            .Ignore(dest => dest.HasMods)
            .Ignore(dest => dest.RecentlyVisible)
            .Ignore(dest => dest.Running)
            .Ignore(dest => dest.PathAlias)
            .AfterMapping((src, dest) =>
            {
                // If default source not null find default source in sources list and set
                if (src.DefaultSource != null)
                {
                    InventoryGameSource defaultSource = dest.Sources.FirstOrDefault(a => a.InternalName == src.DefaultSource.InternalName);
                    if (defaultSource != null)
                    {
                        defaultSource.IsDefault = true;
                        dest.DefaultSource = defaultSource;
                    }
                    else
                    {
                        dest.DefaultSource = dest.PreferredSource;
                    }
                }
                else
                {
                    dest.DefaultSource = dest.PreferredSource;
                }

                if (dest.Favorite)
                    dest.MetadataLookup.Add(GameMetadataBoolean.Favorite);
                
                if (dest.Hidden)
                    dest.MetadataLookup.Add(GameMetadataBoolean.Hidden);
            });

        // IsDefault is ignored because the AfterMapping steps above set it on the matched source.
        // Selection and install fields stay as the model holds them.
        config.NewConfig<InventoryGameSourceDto, InventoryGameSource>()
            .Ignore(dest => dest.IsDefault)
            .Ignore(dest => dest.Selected)
            .Ignore(dest => dest.InstallStatus)
            .Ignore(dest => dest.CanInstallThroughLauncher)
            .Ignore(dest => dest.InstallProgress);

        // SearchGame gets neither Description nor PublisherId from this DTO. The PublicGameDto
        // mapping further down ignores the same two.
        config.NewConfig<SearchGameDto, SearchGame>()
            .Ignore(dest => dest.Description)
            .Ignore(dest => dest.PublisherId);
        
        // GEFORCE NOW TRANSLATIONS
        config.NewConfig<GeForceNOWGameDto, Models.GeForceNOW.GeForceNOWGame>();
        
        // PUBLIC TRANSLATIONS
        // A featured slot carries no ids of its own, and its game carries no id, genres, art
        // beyond the covers, or credits.
        config.NewConfig<PublicFeatureGameDto, StoreGameSummary>()
            .Ignore(dest => dest.Id, dest => dest.Genres, dest => dest.TitleCard, dest => dest.Background,
                dest => dest.BackgroundTitleCard, dest => dest.PlayerModes, dest => dest.Wishlisted,
                dest => dest.Developers, dest => dest.Publishers, dest => dest.Rating);
        config.NewConfig<PublicFeaturedDto, FeatureGame>()
            .Ignore(dest => dest.Id, dest => dest.GameId, dest => dest.CountryId, dest => dest.CoverTypeString);
        // This FeatureGame lives in the Admins namespace and is distinct from the one above. It
        // ignores the same ids and CoverTypeString, plus CoverOptions.
        config.NewConfig<PublicFeaturedDto, Models.Admins.FeatureGame>()
            .Ignore(dest => dest.Id, dest => dest.GameId, dest => dest.CountryId, dest => dest.CoverTypeString,
                dest => dest.CoverOptions);

        // Country, organization name and active state stay untouched when a suggested entry
        // becomes a RecommendedGame.
        config.NewConfig<PublicSuggestedDto, RecommendedGame>()
            .Ignore(dest => dest.CountryId)
            .Ignore(dest => dest.OrganizationName)
            .Ignore(dest => dest.IsActive);
        
        // A suggested game fills StoreGameSummary without covers beyond the base, title card,
        // price, sale, genres, player modes or preview and preorder dates.
        config.NewConfig<PublicSuggestedGameDto, StoreGameSummary>()
            .Ignore(dest => dest.CoverDouble)
            .Ignore(dest => dest.CoverTriple)
            .Ignore(dest => dest.TitleCard)
            .Ignore(dest => dest.WhiteLabeled)
            .Ignore(dest => dest.Wishlisted)
            .Ignore(dest => dest.OrganizationId)
            .Ignore(dest => dest.Price)
            .Ignore(dest => dest.Sale)
            .Ignore(dest => dest.Genres)
            .Ignore(dest => dest.PlayerModes)
            .Ignore(dest => dest.PreviewDateUtc)
            .Ignore(dest => dest.PreorderDateUtc);
        
        // Background art, white labeling and organization id are not taken from the profile DTO.
        config.NewConfig<ProfileGameDto, ProfileGame>()
            .Ignore(dest => dest.Background)
            .Ignore(dest => dest.BackgroundTitleCard)
            .Ignore(dest => dest.WhiteLabeled)
            .Ignore(dest => dest.OrganizationId);

        // EntitlementGameDto also maps to InventoryGame above. Here the organization fields,
        // background and the linked InventoryGame stay untouched.
        config.NewConfig<EntitlementGameDto, Models.Users.RecentlyPlayedGame>()
            .Ignore(dest => dest.OrganizationId)
            .Ignore(dest => dest.OrganizationName)
            .Ignore(dest => dest.OrganizationIcon)
            .Ignore(dest => dest.Background)
            .Ignore(dest => dest.InventoryGame);
        
        // GAME DETAILS ALL IGNORE
        config.NewConfig<GameDetailsDto, Models.GameDetails>()
            .Ignore(dest => dest.OrganizationId)
            .Ignore(dest => dest.AvailableOnZendavia)
            .Ignore(dest => dest.ActiveSource)
            .Ignore(dest => dest.InventoryGame)
            .Ignore(dest => dest.DefaultSource);
        
        // Uses the same ignore list as GameDetails, plus TopGenres, TopTags and TopVibes, which
        // the mapping never fills.
        config.NewConfig<GameDetailsDto, Models.Users.AiGameDetails>()
            .Ignore(dest => dest.TopGenres)
            .Ignore(dest => dest.TopTags)
            .Ignore(dest => dest.TopVibes)
            .Ignore(dest => dest.OrganizationId)
            .Ignore(dest => dest.AvailableOnZendavia)
            .Ignore(dest => dest.ActiveSource)
            .Ignore(dest => dest.InventoryGame)
            .Ignore(dest => dest.DefaultSource);
        
        // Members are copied by matching names, with no ignored fields.
        config.NewConfig<ParentalRatingDto, Models.ParentalRating>();

        // Id and GuidId are not copied, so the mapped medium keeps the identifiers it already has.
        // Selected and IsUploadTile are left alone too.
        config.NewConfig<GameMediumDto, Models.GameMedium>()
            .Ignore(dest => dest.Id)
            .Ignore(dest => dest.GuidId)
            .Ignore(dest => dest.Selected)
            .Ignore(dest => dest.IsUploadTile);
        
        config.NewConfig<DetailedRecommendedGameDto, Models.DetailedRecommendedGame>()
            .Ignore(dest => dest.PublisherId);
        
        config.NewConfig<Shared.Dtos.v1.DeveloperDto, Models.Developer>();
        config.NewConfig<Shared.Dtos.v1.PublisherDto, Models.Publisher>();
        
        // QuickSearch is filled from the public search DTO without a Description.
        config.NewConfig<PublicGameSearchDto, QuickSearch>()
            .Ignore(dest => dest.Description);
        
        // PublicGameDto maps both to SearchGame here and to PublicGame below. Only the SearchGame
        // pair drops Description and PublisherId.
        config.NewConfig<PublicGameDto, SearchGame>()
            .Ignore(dest => dest.Description)
            .Ignore(dest => dest.PublisherId);

        config.NewConfig<IgdbGameDto, IgdbSearchGame>();

        config.NewConfig<PublicGameDto, Models.PublicGame>();

        // PROFILE
        config.NewConfig<AccountProductHistoryGameDto, Models.Accounts.AccountProductHistoryGame>()
            .Ignore(dest => dest.InventoryGame);

        config.NewConfig<ProfileGameAchievementDto, ProfileGameAchievement>();

        config.NewConfig<GameOwnershipDto, Models.GameOwnership>();
        config.NewConfig<GameTrackingOptionsDto, Models.GameTrackingOptions>();
        
        // MODS
        config.NewConfig<GameDetailsModsDto, Models.GameDetailsMods>();

        // The summary DTO leaves the mod's game id, text, slug, authors, categories, screenshots
        // and all three dates untouched.
        config.NewConfig<GameModSummaryDto, Models.GameModSummary>()
            .Ignore(dest => dest.GameId)
            .Ignore(dest => dest.Summary)
            .Ignore(dest => dest.Slug)
            .Ignore(dest => dest.Authors)
            .Ignore(dest => dest.Categories)
            .Ignore(dest => dest.Screenshots)
            .Ignore(dest => dest.DateCreated)
            .Ignore(dest => dest.DateModified)
            .Ignore(dest => dest.DateReleased);
        
        // The details DTO fills GameModSummary more fully and ignores only Author.
        config.NewConfig<GameModDetailsDto, Models.GameModSummary>()
            .Ignore(dest => dest.Author);
    }
}
