using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Data.Stores;
using Zendavia.Mvvm;
using Zendavia.Utilities;

namespace Zendavia.Models
{
    using static Resources.Strings.Strings;

    /// <summary>
    /// Represents a gamer search product (gamer product that can be queried with the search endpoint in Zendavia)
    /// </summary>
    public partial class GamePreview : ZendaviaPresentationObject
    {
        /// <summary>
        /// Country Id used for retrieving local currencies & formatting
        /// </summary>
        [ObservableProperty]
        public partial long CountryId { get; set; }

        /// <summary>
        /// Language Id used to retrieve proper name for the content in kore language
        /// </summary>
        [ObservableProperty]
        public partial long LanguageId { get; set; } = 1;

        /// <summary>
        /// Direct access to the game's cover (if set)
        /// </summary>
        [ObservableProperty]
        public partial string Cover { get; set; }

        /// <summary>
        /// Base price in the country's currency; setting it raises change notification for
        /// PriceAsString so bound labels reformat.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(PriceAsString))]
        public partial decimal Price { get; set; }

        /// <summary>
        /// Null means no sale is running, and SaleAsString then shows the not-applicable text
        /// instead of a price.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(SaleAsString))]
        public partial decimal? Sale { get; set; }

        /// <summary>
        /// Direct access to the game's name
        /// </summary>
        [ObservableProperty]
        public partial string Name { get; set; } = string.Empty;

        /// <summary>
        /// Direct access to the game's genre
        /// </summary>
        [ObservableProperty]
        public partial string Genre { get; set; } = string.Empty;

        /// <summary>
        /// Direct access to the game's version
        /// </summary>
        [ObservableProperty]
        public partial string Version { get; set; } = string.Empty;

        /// <summary>
        /// Changing the date also notifies OriginalReleaseDateAsString, which formats it as a short
        /// date in the app culture.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(OriginalReleaseDateAsString))]
        public partial DateTime OriginalReleaseDateUtc { get; set; }

        public string GenreAsString
        {
            get
            {
                // Name and Genre default to an empty string, so this null branch only fires if
                // null is assigned explicitly; an empty genre passes through unchanged.
                if (Genre == null)
                    return Common_Misc_NotApplicableAbbrev.ToUpper();

                return Genre;
            }
        }

        public string VersionAsString
        {
            get
            {
                if (Version == null)
                    return Common_Misc_NotApplicableAbbrev.ToUpper();

                return Version;
            }
        }

        /// <summary>
        /// Uses the "d" short date pattern with AppCulture.Current, so the same date may read
        /// 03/14/2024 or 14.03.2024 depending on culture.
        /// </summary>
        public string OriginalReleaseDateAsString
        {
            get
            {
                return OriginalReleaseDateUtc.ToString("d", AppCulture.Current);
            }
        }

        public string PriceAsString
        {
            get 
            {
                // Formatting depends on CountryId; with the default CountryId of 0, the currency
                // store receives 0 as the country.
                return CurrencyInformationStore.ApplyCurrencyInformation(CountryId, Price);
            }
        }

        public string SaleAsString
        {
            get 
            {
                // A null sale shows the upper-cased not-applicable abbreviation; a sale of 0 still
                // goes through currency formatting.
                if (Sale == null)
                    return Common_Misc_NotApplicableAbbrev.ToUpper();

                return CurrencyInformationStore.ApplyCurrencyInformation(CountryId, Sale.Value);
            }
        }
    }
}
