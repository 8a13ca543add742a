namespace Zendavia.Shared.Constants;

/// <summary>
///   KAI query type identifiers and feature flags.
/// </summary>
public static class KaiQueryTypes
{
    /// <summary>
    ///   Maximum number of Zendavia+ queries that can be enabled.
    /// </summary>
    public const int MaxEnabledZendaviaPlusQueries = 6;

    /// <summary>
    ///   Plain query type.
    /// </summary>
    public const string Plain = "Plain";

    /// <summary>
    ///   Image query type.
    /// </summary>
    public const string Image = "Image";

    /// <summary>
    ///   Daily challenge type.
    /// </summary>
    public const string Daily = "Daily";

    /// <summary>
    ///   Zendavia+ query type.
    /// </summary>
    public const string ZendaviaPlus = "Zendavia Plus";

    /// <summary>
    ///   Check whether a query type string is valid.
    /// </summary>
    /// <param name="Type">Query type name.</param>
    /// <returns><c>true</c> when the query type is recognized; otherwise <c>false</c>.</returns>
    public static bool ValidQueryType(string Type)
    {
        // Comparison is ordinal and case-sensitive, and the Zendavia Plus value contains a space.
        // A null Type returns false rather than throwing. The HasImage, HasDate and HasSortOrder
        // maps below repeat these four values as literal strings, so adding or renaming a type
        // means updating all four places, or an indexer lookup there will throw
        // KeyNotFoundException.
        return Type == Plain ||
               Type == Image ||
               Type == Daily ||
               Type == ZendaviaPlus;
    }

    /// <summary>
    ///   Whether each query type supports image attachments.
    /// </summary>
    public static readonly Dictionary<string, bool> HasImage = new()
    {
        { "Plain", false },
        { "Image", true },
        { "Daily", false },
        { "Zendavia Plus", false }
    };

    /// <summary>
    ///   Whether each query type supports date-based scoping.
    /// </summary>
    public static readonly Dictionary<string, bool> HasDate = new()
    {
        { "Plain", false },
        { "Image", false },
        { "Daily", true },
        { "Zendavia Plus", false }
    };

    /// <summary>
    ///   Whether each query type supports sort order values.
    /// </summary>
    public static readonly Dictionary<string, bool> HasSortOrder = new()
    {
        { "Plain", true },
        { "Image", true },
        { "Daily", false },
        { "Zendavia Plus", true }
    };
}
