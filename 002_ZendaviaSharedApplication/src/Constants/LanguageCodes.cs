namespace Zendavia.Shared.Application.Constants;

/// <summary>
/// Compile-time constants for BCP-47 language and region codes.
/// Base codes (e.g. <see cref="English"/> = <c>"en"</c>) and regional variants
/// (e.g. <see cref="EnglishUnitedStates"/> = <c>"en-US"</c>) are grouped per language.
/// </summary>
public static class LanguageCodes
{
    /// <summary>Default language code (<c>"en-US"</c>).</summary>
    public static string GetDefault() => EnglishUnitedStates;

    /// <summary>Afrikaans (<c>"af"</c>).</summary>
    public const string Afrikaans = "af";

    /// <summary>Albanian (<c>"sq"</c>).</summary>
    public const string Albanian = "sq";

    /// <summary>Arabic (<c>"ar"</c>).</summary>
    public const string Arabic = "ar";

    /// <summary>Arabic — Saudi Arabia variant (<c>"ar-SA"</c>).</summary>
    public const string ArabicSaudiArabia = "ar-SA";

    /// <summary>Azerbaijani (<c>"az"</c>).</summary>
    public const string Azerbaijani = "az";

    /// <summary>Belarusian (<c>"be"</c>).</summary>
    public const string Belarusian = "be";

    /// <summary>Bengali (<c>"bn"</c>).</summary>
    public const string Bengali = "bn";

    /// <summary>Bengali — India variant (<c>"bn-IN"</c>).</summary>
    public const string BengaliIndia = "bn-IN";

    /// <summary>Bosnian (<c>"bs"</c>).</summary>
    public const string Bosnian = "bs";

    /// <summary>Bosnian — Cyrillic script variant (<c>"bs-Cyrl"</c>).</summary>
    public const string BosnianCyrillic = "bs-Cyrl";

    /// <summary>Bulgarian (<c>"bg"</c>).</summary>
    public const string Bulgarian = "bg";

    /// <summary>Burmese (<c>"my"</c>).</summary>
    public const string Burmese = "my";

    /// <summary>Catalan (<c>"ca"</c>).</summary>
    public const string Catalan = "ca";

    /// <summary>Chinese (<c>"zh"</c>).</summary>
    public const string Chinese = "zh";

    /// <summary>Chinese — Simplified script, unspecified region (<c>"zh-Hans"</c>).</summary>
    public const string ChineseSimplified = "zh-Hans";

    /// <summary>Chinese — Simplified script, China variant (<c>"zh-CN"</c>).</summary>
    public const string ChineseChina = "zh-CN";

    /// <summary>Chinese — Hong Kong SAR variant (<c>"zh-HK"</c>).</summary>
    public const string ChineseHongKong = "zh-HK";

    /// <summary>Chinese — Traditional script, unspecified region (<c>"zh-Hant"</c>).</summary>
    public const string ChineseTraditional = "zh-Hant";

    /// <summary>Chinese — Taiwan variant (<c>"zh-TW"</c>).</summary>
    public const string ChineseTaiwan = "zh-TW";

    /// <summary>Croatian (<c>"hr"</c>).</summary>
    public const string Croatian = "hr";

    /// <summary>Czech (<c>"cs"</c>).</summary>
    public const string Czech = "cs";

    /// <summary>Danish (<c>"da"</c>).</summary>
    public const string Danish = "da";

    /// <summary>Dutch (<c>"nl"</c>).</summary>
    public const string Dutch = "nl";

    /// <summary>Dutch — Belgium variant (<c>"nl-BE"</c>).</summary>
    public const string DutchBelgium = "nl-BE";

    /// <summary>English base code, no region (<c>"en"</c>).</summary>
    public const string English = "en";

    /// <summary>English — Australia variant (<c>"en-AU"</c>).</summary>
    public const string EnglishAustralia = "en-AU";

    /// <summary>English — Canada variant (<c>"en-CA"</c>).</summary>
    public const string EnglishCanada = "en-CA";

    /// <summary>English — New Zealand variant (<c>"en-NZ"</c>).</summary>
    public const string EnglishNewZealand = "en-NZ";

    /// <summary>English — Philippines variant (<c>"en-PH"</c>).</summary>
    public const string EnglishPhilippines = "en-PH";

    /// <summary>English — South Africa variant (<c>"en-ZA"</c>).</summary>
    public const string EnglishSouthAfrica = "en-ZA";

    /// <summary>English — United Kingdom variant (<c>"en-GB"</c>).</summary>
    public const string EnglishUnitedKingdom = "en-GB";

    /// <summary>English — United States variant (<c>"en-US"</c>).</summary>
    public const string EnglishUnitedStates = "en-US";

    /// <summary>Estonian (<c>"et"</c>).</summary>
    public const string Estonian = "et";

    /// <summary>Filipino / Philippine major language code (<c>"fil"</c>).</summary>
    public const string Filipino = "fil";

    /// <summary>Finnish (<c>"fi"</c>).</summary>
    public const string Finnish = "fi";

    /// <summary>French base code, no region (<c>"fr"</c>).</summary>
    public const string French = "fr";

    /// <summary>French — Canada variant (<c>"fr-CA"</c>).</summary>
    public const string FrenchCanada = "fr-CA";

    /// <summary>French — Switzerland variant (<c>"fr-CH"</c>).</summary>
    public const string FrenchSwitzerland = "fr-CH";

    /// <summary>Western Frisian (<c>"fy"</c>).</summary>
    public const string Frisian = "fy";

    /// <summary>Galician (<c>"gl"</c>).</summary>
    public const string Galician = "gl";

    /// <summary>Georgian (<c>"ka"</c>).</summary>
    public const string Georgian = "ka";

    /// <summary>German (<c>"de"</c>).</summary>
    public const string German = "de";

    /// <summary>Greek, modern (1453–) (<c>"el"</c>).</summary>
    public const string Greek = "el";

    /// <summary>Guarani (<c>"gn"</c>).</summary>
    public const string Guarani = "gn";

    /// <summary>Gujarati (<c>"gu"</c>).</summary>
    public const string Gujarati = "gu";

    /// <summary>Hebrew (<c>"he"</c>).</summary>
    public const string Hebrew = "he";

    /// <summary>Hindi (<c>"hi"</c>).</summary>
    public const string Hindi = "hi";

    /// <summary>Hungarian (<c>"hu"</c>).</summary>
    public const string Hungarian = "hu";

    /// <summary>Icelandic (<c>"is"</c>).</summary>
    public const string Icelandic = "is";

    /// <summary>Indonesian (<c>"id"</c>).</summary>
    public const string Indonesian = "id";

    /// <summary>Italian (<c>"it"</c>).</summary>
    public const string Italian = "it";

    /// <summary>Japanese (<c>"ja"</c>).</summary>
    public const string Japanese = "ja";

    /// <summary>Kannada (<c>"kn"</c>).</summary>
    public const string Kannada = "kn";

    /// <summary>Central Khmer / Khmer (<c>"km"</c>).</summary>
    public const string Khmer = "km";

    /// <summary>Korean (<c>"ko"</c>).</summary>
    public const string Korean = "ko";

    /// <summary>Kyrgyz (<c>"ky"</c>).</summary>
    public const string Kyrgyz = "ky";

    /// <summary>Lao (<c>"lo"</c>).</summary>
    public const string Lao = "lo";

    /// <summary>Latvian (<c>"lv"</c>).</summary>
    public const string Latvian = "lv";

    /// <summary>Lingala (<c>"ln"</c>).</summary>
    public const string Lingala = "ln";

    /// <summary>Lithuanian (<c>"lt"</c>).</summary>
    public const string Lithuanian = "lt";

    /// <summary>Macedonian (<c>"mk"</c>).</summary>
    public const string Macedonian = "mk";

    /// <summary>Malay (<c>"ms"</c>).</summary>
    public const string Malay = "ms";

    /// <summary>Malayalam (<c>"ml"</c>).</summary>
    public const string Malayalam = "ml";

    /// <summary>Marathi (<c>"mr"</c>).</summary>
    public const string Marathi = "mr";

    /// <summary>Nepali (<c>"ne"</c>).</summary>
    public const string Nepali = "ne";

    /// <summary>Norwegian, general / Bokmål default (<c>"no"</c>).</summary>
    public const string Norwegian = "no";

    /// <summary>Norwegian Bokmål (<c>"nb"</c>).</summary>
    public const string NorwegianBokmal = "nb";

    /// <summary>Persian (Farsi) (<c>"fa"</c>).</summary>
    public const string Persian = "fa";

    /// <summary>Polish (<c>"pl"</c>).</summary>
    public const string Polish = "pl";

    /// <summary>Portuguese, unspecified region / base code (<c>"pt"</c>).</summary>
    public const string Portugese = "pt";

    /// <summary>Portuguese — Brazil variant (<c>"pt-BR"</c>).</summary>
    public const string PortugeseBrazil = "pt-BR";

    /// <summary>Portuguese — Portugal variant (<c>"pt-PT"</c>).</summary>
    public const string PortugesePortugal = "pt-PT";

    /// <summary>Punjabi (<c>"pa"</c>).</summary>
    public const string Punjabi = "pa";

    /// <summary>Punjabi — Pakistan variant (<c>"pa-PK"</c>).</summary>
    public const string PunjabiPakistan = "pa-PK";

    /// <summary>Romanian (<c>"ro"</c>).</summary>
    public const string Romanian = "ro";

    /// <summary>Russian (<c>"ru"</c>).</summary>
    public const string Russian = "ru";

    /// <summary>Slovak (<c>"sk"</c>).</summary>
    public const string Slovak = "sk";

    /// <summary>Slovenian (<c>"sl"</c>).</summary>
    public const string Slovenian = "sl";

    /// <summary>Spanish base code, no region (<c>"es"</c>).</summary>
    public const string Spanish = "es";

    /// <summary>Spanish — Argentina variant (<c>"es-AR"</c>).</summary>
    public const string SpanishArgentina = "es-AR";

    /// <summary>Spanish — Chile variant (<c>"es-CL"</c>).</summary>
    public const string SpanishChile = "es-CL";

    /// <summary>Spanish — Colombia variant (<c>"es-CO"</c>).</summary>
    public const string SpanishColombia = "es-CO";

    /// <summary>Spanish — Costa Rica variant (<c>"es-CR"</c>).</summary>
    public const string SpanishCostaRica = "es-CR";

    /// <summary>Spanish — Ecuador variant (<c>"es-EC"</c>).</summary>
    public const string SpanishEcuador = "es-EC";

    /// <summary>Spanish — El Salvador variant (<c>"es-SV"</c>).</summary>
    public const string SpanishElSalvador = "es-SV";

    /// <summary>Spanish — Guatemala variant (<c>"es-GT"</c>).</summary>
    public const string SpanishGuatemala = "es-GT";

    /// <summary>Spanish — Haiti variant (<c>"es-HT"</c>).</summary>
    public const string SpanishHaiti = "es-HT";

    /// <summary>Spanish — Honduras variant (<c>"es-HN"</c>).</summary>
    public const string SpanishHonduras = "es-HN";

    /// <summary>Spanish — Latin America and the Caribbean variant (<c>"es-419"</c>).</summary>
    public const string SpanishLatinAmerica = "es-419";

    /// <summary>Spanish — Mexico variant (<c>"es-MX"</c>).</summary>
    public const string SpanishMexico = "es-MX";

    /// <summary>Spanish — Nicaragua variant (<c>"es-NI"</c>).</summary>
    public const string SpanishNicaragua = "es-NI";

    /// <summary>Spanish — Panama variant (<c>"es-PA"</c>).</summary>
    public const string SpanishPanama = "es-PA";

    /// <summary>Spanish — Paraguay variant (<c>"es-PY"</c>).</summary>
    public const string SpanishParaguay = "es-PY";

    /// <summary>Spanish — Peru variant (<c>"es-PE"</c>).</summary>
    public const string SpanishPeru = "es-PE";

    /// <summary>Spanish — Puerto Rico variant (<c>"es-PR"</c>).</summary>
    public const string SpanishPuertoRico = "es-PR";

    /// <summary>Spanish — Spain variant (<c>"es-ES"</c>).</summary>
    public const string SpanishSpain = "es-ES";

    /// <summary>Spanish — United States variant (<c>"es-US"</c>).</summary>
    public const string SpanishUnitedStates = "es-US";

    /// <summary>Spanish — Uruguay variant (<c>"es-UY"</c>).</summary>
    public const string SpanishUruguay = "es-UY";

    /// <summary>Spanish — Venezuela variant (<c>"es-VE"</c>).</summary>
    public const string SpanishVenezuela = "es-VE";

    /// <summary>Swahili (<c>"sw"</c>).</summary>
    public const string Swahili = "sw";

    /// <summary>Swedish (<c>"sv"</c>).</summary>
    public const string Swedish = "sv";

    /// <summary>Tagalog (<c>"tl"</c>).</summary>
    public const string Tagalog = "tl";

    /// <summary>Tamil (<c>"ta"</c>).</summary>
    public const string Tamil = "ta";

    /// <summary>Telugu (<c>"te"</c>).</summary>
    public const string Telugu = "te";

    /// <summary>Thai (<c>"th"</c>).</summary>
    public const string Thai = "th";

    /// <summary>Turkish (<c>"tr"</c>).</summary>
    public const string Turkish = "tr";

    /// <summary>Ukrainian (<c>"uk"</c>).</summary>
    public const string Ukrainian = "uk";

    /// <summary>Urdu (<c>"ur"</c>).</summary>
    public const string Urdu = "ur";

    /// <summary>Uzbek (<c>"uz"</c>).</summary>
    public const string Uzbek = "uz";

    /// <summary>Vietnamese (<c>"vi"</c>).</summary>
    public const string Vietnamese = "vi";

    /// <summary>Welsh (<c>"cy"</c>).</summary>
    public const string Welsh = "cy";

    /// <summary>Zulu (<c>"zu"</c>).</summary>
    public const string Zulu = "zu";
}
