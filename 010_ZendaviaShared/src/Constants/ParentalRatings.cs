namespace Zendavia.Shared.Constants;

/// <summary>
///   Canonical parental rating codes and image filenames.
/// </summary>
public static class ParentalRatings
{
    /// <summary>
    ///   Parental rating code, display name and image filename.
    /// </summary>
    public sealed record Definition(string Code, string Name, string Image);

    /// <summary>ESRB Everyone.</summary>
    public const string Everyone = "e";
    /// <summary>ESRB Everyone 10+.</summary>
    public const string Everyone10 = "e10";
    /// <summary>ESRB Teen.</summary>
    public const string Teen = "t";
    /// <summary>ESRB Mature 17+.</summary>
    public const string Mature = "m";
    /// <summary>ESRB Adults Only.</summary>
    public const string AdultsOnly = "ao";
    /// <summary>ESRB Rating Pending.</summary>
    public const string RatingPending = "rp";
    /// <summary>ESRB Rating Pending (plus).</summary>
    public const string RatingPendingPlus = "rp+";

    /// <summary>All supported codes (case-insensitive keys).</summary>
    public static readonly IReadOnlyDictionary<string, Definition> All = new Dictionary<string, Definition>(StringComparer.OrdinalIgnoreCase)
    {
        [Everyone] = new Definition(Everyone, "Everyone", "esrb_e.png"),
        [Everyone10] = new Definition(Everyone10, "Everyone 10+", "esrb_e_ten.png"),
        [Teen] = new Definition(Teen, "Teen", "esrb_t.png"),
        [Mature] = new Definition(Mature, "Mature 17+", "esrb_m.png"),
        [AdultsOnly] = new Definition(AdultsOnly, "Adults Only", "esrb_ao.png"),
        [RatingPending] = new Definition(RatingPending, "Rating Pending", "esrb_rp.png"),
        [RatingPendingPlus] = new Definition(RatingPendingPlus, "Rating Pending+", "esrb_rp_plus.png")
    };

    /// <summary>Resolve metadata for a stored parental rating code.</summary>
    public static Definition? GetDefinition(string? code)
    {
        // Null, empty and whitespace-only codes all resolve to no definition instead of reaching
        // the dictionary lookup.
        if (string.IsNullOrWhiteSpace(code))
        {
            // Callers get null here, so they need no separate empty-string check.
            return null;
        }

        // Surrounding whitespace is trimmed, and the dictionary's OrdinalIgnoreCase comparer makes
        // case irrelevant: " E10 " resolves to the Everyone 10+ definition. Unknown codes return
        // null rather than throwing.
        return All.TryGetValue(code.Trim(), out var definition) ? definition : null;
    }

    /// <summary>Normalize and validate a code; returns null when unknown or empty.</summary>
    public static string? NormalizeCode(string? code)
    {
        // Blank input is treated the same as an unknown code.
        if (string.IsNullOrWhiteSpace(code))
        {
            // Null here means nothing valid can be stored.
            return null;
        }

        // The lookup itself ignores case, so lowercasing is done to produce a canonical form, not
        // to find a match. " RP+ " becomes "rp+", which equals the RatingPendingPlus constant.
        var normalized = code.Trim().ToLowerInvariant();
        // Only recognised codes come back, always in the lowercase form stored as dictionary keys.
        // Anything else becomes null.
        return All.ContainsKey(normalized) ? normalized : null;
    }
}
