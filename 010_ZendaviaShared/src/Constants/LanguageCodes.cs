/*
 * Holds language tags as string constants, each named for the language or regional variant it
 * marks. Each tag is a base language code, optionally followed by a hyphen and a script, region or
 * numeric area subtag. The class keeps no state: the constants are compile-time values, and the
 * one property builds its list anew on each read.
 */
namespace Zendavia.Shared.Constants;

/// <summary>
///   Language code constants.
/// </summary>
public static class LanguageCodes
{
    /// <summary>
    ///   Afrikaans.
    /// </summary>
    public const string Afrikaans = "af";
    /// <summary>
    ///   Albanian.
    /// </summary>
    public const string Albanian = "sq";
    /// <summary>
    ///   Arabic.
    /// </summary>
    public const string Arabic = "ar";
    /// <summary>
    ///   Arabic (Saudi Arabia).
    /// </summary>
    public const string ArabicSaudiArabia = "ar-SA";
    /// <summary>
    ///   Azerbaijani.
    /// </summary>
    public const string Azerbaijani = "az";
    public const string Belarusian = "be";
    public const string Bengali = "bn";
    public const string BengaliIndia = "bn-IN";
    public const string Bosnian = "bs";
    /// <summary>
    /// The subtag after the hyphen here is a four-letter script in title case, not a region, so
    /// code that splits tags expecting a country after the hyphen gets a script instead.
    /// </summary>
    public const string BosnianCyrillic = "bs-Cyrl";
    public const string Bulgarian = "bg";
    public const string Burmese = "my";
    public const string Catalan = "ca";
    public const string Chinese = "zh";
    public const string ChineseChina = "zh-CN";
    public const string ChineseHongKong = "zh-HK";
    /// <summary>
    /// Chinese appears both by region (zh-CN, zh-HK, zh-TW) and by script (zh-Hans, zh-Hant), and
    /// these are separate strings, so code matching one form will not match the other.
    /// </summary>
    public const string ChineseSimplified = "zh-Hans";
    public const string ChineseTaiwan = "zh-TW";
    public const string ChineseTraditional = "zh-Hant";
    public const string Croatian = "hr";
    public const string Czech = "cs";
    public const string Danish = "da";
    public const string Dutch = "nl";
    public const string DutchBelgium = "nl-BE";
    public const string English = "en";
    public const string EnglishAustralia = "en-AU";
    public const string EnglishCanada = "en-CA";
    public const string EnglishNewZealand = "en-NZ";
    public const string EnglishPhilippines = "en-PH";
    public const string EnglishSouthAfrica = "en-ZA";
    public const string EnglishUnitedKingdom = "en-GB";
    /// <summary>
    /// Tags mix cases, as in "en-US", so a plain == or ordinal comparison against these constants
    /// fails for input such as "en-us" unless the caller uses a case-insensitive comparer.
    /// </summary>
    public const string EnglishUnitedStates = "en-US";
    public const string Estonian = "et";
    /// <summary>
    /// Filipino uses the three-letter code "fil", while Tagalog further down is the separate value
    /// "tl", so equality checks treat the two as different languages.
    /// </summary>
    public const string Filipino = "fil";
    public const string Finnish = "fi";
    public const string French = "fr";
    public const string FrenchCanada = "fr-CA";
    public const string FrenchSwitzerland = "fr-CH";
    public const string Frisian = "fy";
    public const string Galician = "gl";
    public const string Georgian = "ka";
    public const string German = "de";
    public const string Greek = "el";
    public const string Guarani = "gn";
    public const string Gujarati = "gu";
    public const string Hebrew = "he";
    public const string Hindi = "hi";
    public const string Hungarian = "hu";
    public const string Icelandic = "is";
    public const string Indonesian = "id";
    public const string Italian = "it";
    public const string Japanese = "ja";
    public const string Kannada = "kn";
    public const string Khmer = "km";
    public const string Korean = "ko";
    public const string Kyrgyz = "ky";
    public const string Lao = "lo";
    public const string Latvian = "lv";
    public const string Lingala = "ln";
    public const string Lithuanian = "lt";
    public const string Macedonian = "mk";
    public const string Malay = "ms";
    public const string Malayalam = "ml";
    public const string Marathi = "mr";
    public const string Nepali = "ne";
    /// <summary>
    /// Norwegian "no" and Bokmal "nb" are distinct values with no mapping between them in this
    /// class, so a lookup keyed on one misses data stored under the other.
    /// </summary>
    public const string Norwegian = "no";
    public const string NorwegianBokmal = "nb";
    public const string Persian = "fa";
    public const string Polish = "pl";
    public const string Portugese = "pt";
    public const string PortugeseBrazil = "pt-BR";
    public const string PortugesePortugal = "pt-PT";
    public const string Punjabi = "pa";
    public const string PunjabiPakistan = "pa-PK";
    public const string Romanian = "ro";
    public const string Russian = "ru";
    public const string Slovak = "sk";
    public const string Slovenian = "sl";
    public const string Spanish = "es";
    public const string SpanishArgentina = "es-AR";
    public const string SpanishChile = "es-CL";
    public const string SpanishColombia = "es-CO";
    public const string SpanishCostaRica = "es-CR";
    public const string SpanishEcuador = "es-EC";
    public const string SpanishElSalvador = "es-SV";
    public const string SpanishGuatemala = "es-GT";
    public const string SpanishHaiti = "es-HT";
    public const string SpanishHonduras = "es-HN";
    /// <summary>
    /// The region here is the three-digit area code 419 rather than a two-letter country, so code
    /// that assumes a region subtag is two letters will mishandle this tag.
    /// </summary>
    public const string SpanishLatinAmerica = "es-419";
    public const string SpanishMexico = "es-MX";
    public const string SpanishNicaragua = "es-NI";
    public const string SpanishPanama = "es-PA";
    public const string SpanishParaguay = "es-PY";
    public const string SpanishPeru = "es-PE";
    public const string SpanishPuertoRico = "es-PR";
    public const string SpanishSpain = "es-ES";
    public const string SpanishUnitedStates = "es-US";
    public const string SpanishUruguay = "es-UY";
    public const string SpanishVenezuela = "es-VE";
    public const string Swahili = "sw";
    public const string Swedish = "sv";
    public const string Tagalog = "tl";
    public const string Tamil = "ta";
    public const string Telugu = "te";
    public const string Thai = "th";
    public const string Turkish = "tr";
    public const string Ukrainian = "uk";
    public const string Urdu = "ur";
    public const string Uzbek = "uz";
    public const string Vietnamese = "vi";
    public const string Welsh = "cy";
    public const string Zulu = "zu";

    /// <summary>
    ///   Values cached for language references.
    /// </summary>
    public static List<long> CachedLanguageValues
    {
        get
        {
            // A new list holding only the value 1 is built on every read, so two reads return
            // different instances and changes a caller makes to one are not seen by later reads.
            return new List<long>
            {
                1
            };
        }
    }
}
