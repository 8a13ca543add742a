namespace Zendavia.Shared.Constants;

/// <summary>
///   Information type identifiers and validation rules.
/// </summary>
public static class InformationTypes
{
    /// <summary>
    ///   Name information type.
    /// </summary>
    public const string Name = "Name";

    /// <summary>
    ///   Description information type.
    /// </summary>
    public const string Description = "Description";

    /// <summary>
    ///   Check a value's length against the information type rules.
    /// </summary>
    /// <param name="value">Value to check.</param>
    /// <param name="data">Information type data.</param>
    /// <returns><c>true</c> when the length is outside the allowed range; otherwise <c>false</c>.</returns>
    public static bool Validate(string value, InformationTypeData data)
    {
        // Returns true on a failed check, not on a pass: callers must treat true as "reject". Both
        // bounds are inclusive, so with MinLength 1 and MaxLength 512 a 512-character name passes
        // and a 513-character one fails. A null value throws on Length, and Required is never
        // consulted here.
        if (value.Length < data.MinLength || value.Length > data.MaxLength)
        {
            // True means the length falls outside the rule's range.
            return true;
        }

        // Reached only when MinLength <= Length <= MaxLength.
        return false;
    }

    /// <summary>
    ///   Define the rules for product information info.
    /// </summary>
    public static readonly Dictionary<string, Dictionary<string, InformationTypeData>> ProductInformationInfo = new()
    {
        { "Game", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } },
        { "GameCurrencyOption", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } },
        { "GameDlc", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } },
        { "GameEvent", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } },
        { "GameItem", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 0,
                Required = false
            } }
        } },
        { "GameSubscriptionOption", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 0,
                Required = false
            } }
        } },
        { "KreatorSubscriptionTier", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } }
    };

    /// <summary>
    ///   Define the rules for category-product information info.
    /// </summary>
    public static readonly Dictionary<string, Dictionary<string, InformationTypeData>> CategoryProductInformationInfo = new()
    {
        { "GameCurrency", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } },
        { "GameItemCategory", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } },
        { "GameSubscription", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } }
    };

    /// <summary>
    ///   Define the rules for reward information info.
    /// </summary>
    public static readonly Dictionary<string, Dictionary<string, InformationTypeData>> RewardInformationInfo = new()
    {
        { "GameAchievement", new Dictionary<string, InformationTypeData>
        {
            { "Name", new InformationTypeData
            {
                MinLength = 1,
                MaxLength = 512,
                Required = true
            } },
            { "Description", new InformationTypeData
            {
                MinLength = 1,
                Required = true
            } }
        } }
    };

    /// <summary>
    ///   Data implementing the rules for a specific information type.
    /// </summary>
    public struct InformationTypeData
    {
        /// <summary>
        ///   Create rule data with the default limits.
        /// </summary>
        public InformationTypeData()
        {
            // These defaults apply to any property an initializer leaves out. Every Description
            // entry in the tables above omits MaxLength, so descriptions are capped at 2048 while
            // names are capped at 512.
            MinLength = 0;
            // Because Validate compares against this value, a Description longer than 2048
            // characters fails even though no table sets a maximum for it.
            MaxLength = 2048;
            // Required defaults to true, so an entry must set Required = false explicitly to
            // become optional, as GameItem and GameSubscriptionOption descriptions do.
            Required = true;
            // No table entry overrides Singleton, so every information type listed here allows a
            // single piece per product.
            Singleton = true;
        }

        /// <summary>
        ///   Minimum length of a piece of information.
        /// </summary>
        public int MinLength { get; set; }

        /// <summary>
        ///   Maximum length of a piece of information.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        ///   Whether or not a piece of information is required.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        ///   Whether or not a product should only have one piece of this type of information.
        /// </summary>
        public bool Singleton { get; set; }
    }
}
