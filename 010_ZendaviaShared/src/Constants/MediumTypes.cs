namespace Zendavia.Shared.Constants;

/// <summary>
///   Medium type identifiers and metadata.
/// </summary>
public static class MediumTypes
{
    /// <summary>
    ///   Image medium type id.
    /// </summary>
    public const string MediumTypeImage = "Image";

    /// <summary>
    ///   Video medium type id.
    /// </summary>
    public const string MediumTypeVideo = "Video";

    /// <summary>
    ///   Background medium type.
    /// </summary>
    public const string Background = "Background";

    /// <summary>
    ///   Background title card medium type.
    /// </summary>
    public const string BackgroundTitleCard = "BackgroundTitleCard";

    /// <summary>
    ///   Cover medium type.
    /// </summary>
    public const string Cover = "Cover";

    /// <summary>
    ///   Double cover medium type.
    /// </summary>
    public const string CoverDouble = "CoverDouble";

    /// <summary>
    ///   Triple cover medium type.
    /// </summary>
    public const string CoverTriple = "CoverTriple";

    /// <summary>
    ///   Icon medium type.
    /// </summary>
    public const string Icon = "Icon";

    /// <summary>
    ///   Screenshot medium type.
    /// </summary>
    public const string Screenshot = "Screenshot";

    /// <summary>
    ///   Title card medium type.
    /// </summary>
    public const string TitleCard = "TitleCard";

    /// <summary>
    ///   Video medium type.
    /// </summary>
    public const string Video = "Video";

    /// <summary>
    ///   Gameopedia full source medium type.
    /// </summary>
    public const string GameopediaFullSource = "GameopediaFullSource";

    /// <summary>
    ///   Gameopedia delta source medium type.
    /// </summary>
    public const string GameopediaDeltaSource = "GameopediaDeltaSource";

    /// <summary>
    ///   Zendavia source medium type.
    /// </summary>
    public const string ZendaviaSource = "ZendaviaSource";

    /// <summary>
    ///   IGDB ingestion medium type.
    /// </summary>
    public const string IgdbIngestion = "IgdbIngestion";

    /// <summary>
    ///   Big thumbnail subtype suffix.
    /// </summary>
    public const string SubtypeBigThumb = "_big_thumb";

    /// <summary>
    ///   Medium thumbnail subtype suffix.
    /// </summary>
    public const string SubtypeMediumThumb = "_medium_thumb";

    /// <summary>
    ///   Thumbnail subtype suffix.
    /// </summary>
    public const string SubtypeThumb = "_thumb";

    /// <summary>
    ///   Small subtype suffix.
    /// </summary>
    public const string SubtypeSmall = "_small";

    /// <summary>
    ///   Full 1800 subtype suffix.
    /// </summary>
    public const string SubtypeFull1800 = "_full1800";

    /// <summary>
    ///   Full 1080 subtype suffix.
    /// </summary>
    public const string SubtypeFull1080 = "_full1080";

    /// <summary>
    ///   Full 720 subtype suffix.
    /// </summary>
    public const string SubtypeFull720 = "_full720";

    /// <summary>
    ///   Full 480 subtype suffix.
    /// </summary>
    public const string SubtypeFull480 = "_full480";

    /// <summary>
    ///   Check whether a medium type is valid for a product type.
    /// </summary>
    public static bool IsValidProductType(string productType, string type)
    {
        // A product type with no entry returns false rather than throwing. Matching is exact and
        // case-sensitive, so "cover" does not match Cover. A null productType throws from
        // TryGetValue.
        if (ValidMediumTypesForProductTypes.TryGetValue(productType, out var types) && types.Contains(type))
        {
            // True only when the product type exists and its set lists this medium type.
            return true;
        }

        // Covers both an unknown product type and a medium type that is not allowed for it.
        return false;
    }

    /// <summary>
    ///   Check whether a medium type is valid for a reward type.
    /// </summary>
    public static bool IsValidRewardType(string rewardType, string type)
    {
        // Same rule as for products: an unknown reward type returns false, and a null rewardType
        // throws. Currently only GameAchievement with Icon passes.
        if (ValidMediumTypesForRewardTypes.TryGetValue(rewardType, out var types) && types.Contains(type))
        {
            // True only for a known reward type whose set includes this medium type.
            return true;
        }

        // Unknown reward type or medium type not allowed for it.
        return false;
    }

    /// <summary>
    ///   Metadata for a medium type.
    /// </summary>
    public class MediumTypeData
    {
        /// <summary>
        ///   Display aspect ratio.
        /// </summary>
        public required string AspectRatio { get; set; }

        /// <summary>
        ///   Whether only one medium of this type is allowed.
        /// </summary>
        public bool Singleton { get; set; }

        /// <summary>
        ///   Recommended full height.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        ///   Recommended full width.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        ///   Subtype metadata for the medium type.
        /// </summary>
        public MediumSubtypeData[] MediumSubtypeData { get; set; } = Array.Empty<MediumSubtypeData>();

        /// <summary>
        ///   Edit overlay height.
        /// </summary>
        public int EditHeight { get; set; }

        /// <summary>
        ///   Edit overlay width.
        /// </summary>
        public int EditWidth { get; set; }
    }

    /// <summary>
    ///   Subtype metadata for a medium type.
    /// </summary>
    public struct MediumSubtypeData
    {
        /// <summary>
        ///   Subtype name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///   Target height for the subtype.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        ///   Target width for the subtype.
        /// </summary>
        public int Width { get; set; }
    }

    /// <summary>
    ///   Medium type definitions.
    /// </summary>
    public static readonly Dictionary<string, MediumTypeData> MediumInformationInfo = new()
    {
        { "Background", new MediumTypeData
        {
            AspectRatio = "16:9",
            Singleton = true,
            Height = 1080,
            Width = 1920,
            MediumSubtypeData =
            [
                new MediumSubtypeData
                    { Name = SubtypeBigThumb, Width = 350, Height = 197 },
                new MediumSubtypeData
                    { Name = SubtypeMediumThumb, Width = 250, Height = 141 },
                new MediumSubtypeData
                    { Name = SubtypeThumb, Width = 150, Height = 84 },
                new MediumSubtypeData
                    { Name = SubtypeSmall, Width = 80, Height = 45 }
            ],
            EditHeight = 360,
            EditWidth = 640
        } },
        { "BackgroundTitleCard", new MediumTypeData
        {
            AspectRatio = "16:9",
            Singleton = true,
            Height = 1080,
            Width = 1920,
            MediumSubtypeData =
            [
                new MediumSubtypeData
                    { Name = SubtypeBigThumb, Width = 350, Height = 197 },
                new MediumSubtypeData
                    { Name = SubtypeMediumThumb, Width = 250, Height = 141 },
                new MediumSubtypeData
                    { Name = SubtypeThumb, Width = 150, Height = 84 },
                new MediumSubtypeData
                    { Name = SubtypeSmall, Width = 80, Height = 45 }
            ],
            EditHeight = 360,
            EditWidth = 640
        } },
        { "Cover", new MediumTypeData
        {
            AspectRatio = "2:3",
            Singleton = true,
            Height = 1920,
            Width = 1280,
            MediumSubtypeData =
            [
                new MediumSubtypeData { Name = SubtypeBigThumb, Width = 233, Height = 350 },
                new MediumSubtypeData
                    { Name = SubtypeMediumThumb, Width = 167, Height = 250 },
                new MediumSubtypeData
                    { Name = SubtypeThumb, Width = 100, Height = 150 },
                new MediumSubtypeData
                    { Name = SubtypeSmall, Width = 53, Height = 80 }
            ],
            EditHeight = 245,
            EditWidth = 170
        } },
        { "CoverDouble", new MediumTypeData
        {
            AspectRatio = "4:3",
            Singleton = true,
            Height = 1920,
            Width = 2560,
            EditHeight = 245,
            EditWidth = 347
        } },
        { "CoverTriple", new MediumTypeData
        {
            AspectRatio = "2:1",
            Singleton = true,
            Height = 1920,
            Width = 3840,
            EditHeight = 245,
            EditWidth = 526
        } },
        { "Icon", new MediumTypeData
        {
            AspectRatio = "1:1",
            Singleton = true,
            Height = 1000,
            Width = 1000,
            MediumSubtypeData =
            [
                new MediumSubtypeData { Name = SubtypeBigThumb, Width = 350, Height = 350 },
                new MediumSubtypeData
                    { Name = SubtypeMediumThumb, Width = 250, Height = 250 },
                new MediumSubtypeData
                    { Name = SubtypeThumb, Width = 150, Height = 150 },
                new MediumSubtypeData
                    { Name = SubtypeSmall, Width = 80, Height = 80 }
            ],
            EditHeight = 109,
            EditWidth = 109
        } },
        { "Screenshot", new MediumTypeData
        {
            AspectRatio = "16:9",
            Singleton = false,
            Height = 1080,
            Width = 1920,
            MediumSubtypeData =
            [
                new MediumSubtypeData
                    { Name = SubtypeFull1800, Width = 3200, Height = 1800 },
                new MediumSubtypeData
                    { Name = SubtypeFull1080, Width = 1920, Height = 1080 },
                new MediumSubtypeData
                    { Name = SubtypeFull720, Width = 1280, Height = 720 },
                new MediumSubtypeData
                    { Name = SubtypeFull480, Width = 853, Height = 480 },
                new MediumSubtypeData
                    { Name = SubtypeThumb, Width = 150, Height = 84 },
                new MediumSubtypeData
                    { Name = SubtypeSmall, Width = 80, Height = 45 }
            ],
            EditHeight = 360,
            EditWidth = 640
        } },
        { "TitleCard", new MediumTypeData
        {
            AspectRatio = "460:215",
            Singleton = true,
            Height = 215,
            Width = 460,
            EditHeight = 215,
            EditWidth = 460
        } },
        { "Video", new MediumTypeData
        {
            AspectRatio = "16:9",
            Singleton = false,
            Height = 0,
            Width = 0
        } }
    };

    /// <summary>
    ///   Metadata for medium types by product type.
    /// </summary>
    public static readonly Dictionary<string, Dictionary<string, MediumTypeData>> MediumInfo = new()
    {
        { "Game", new Dictionary<string, MediumTypeData>
        {
            { "Background", MediumInformationInfo[Background] },
            { "BackgroundTitleCard", MediumInformationInfo[BackgroundTitleCard] },
            { "Cover", MediumInformationInfo[Cover] },
            { "CoverDouble", MediumInformationInfo[CoverDouble] },
            { "CoverTriple", MediumInformationInfo[CoverTriple] },
            { "Icon", MediumInformationInfo[Icon] },
            { "TitleCard", MediumInformationInfo[TitleCard] }
        } },
        { "GameDlc", new Dictionary<string, MediumTypeData>
        {
            { "Background", MediumInformationInfo[Background] },
            { "Cover", MediumInformationInfo[Cover] }
        } },
        { "GameEvent", new Dictionary<string, MediumTypeData>
        {
            { "TitleCard", MediumInformationInfo[TitleCard] }
        } },
        { "GameSubscriptionOption", new Dictionary<string, MediumTypeData>
        {
            { "TitleCard", MediumInformationInfo[TitleCard] }
        } }
    };

    /// <summary>
    ///   Supported medium types per product type.
    /// </summary>
    public static readonly Dictionary<string, HashSet<string>> ValidMediumTypesForProductTypes = new()
    {
        {
            "Game",
            [
                Background, BackgroundTitleCard, Cover, CoverDouble, CoverTriple,
                Icon, TitleCard
            ]
        },
        { "GameDlc", [Background, Cover] },
        { "GameEvent", [TitleCard] },
        { "GameSubscriptionOption", [TitleCard] }
    };

    /// <summary>
    ///   Supported medium types per reward type.
    /// </summary>
    public static readonly Dictionary<string, HashSet<string>> ValidMediumTypesForRewardTypes = new()
    {
        {
            "GameAchievement",
            [Icon]
        }
    };
}
