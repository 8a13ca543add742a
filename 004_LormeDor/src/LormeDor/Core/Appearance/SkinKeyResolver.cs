namespace LormeDor.Core.Appearance;

/// <summary>
/// Single resolver for "which skin does the local profile have selected?".
///
/// Resolution order:
/// 1. Per-profile field on the offline profile.
/// 2. Broader offline-profile fallback.
/// 3. The built-in "kai" skin as a non-null last resort.
/// </summary>
public static class SkinKeyResolver
{
    /// <summary>
    /// Returned when neither input holds a usable key, so Resolve never returns null or blank.
    /// </summary>
    public const string DefaultSkinKey = "kai";

    /// <summary>
    /// The single rule. <paramref name="profileSkinKey"/> is the per-profile slot;
    /// <paramref name="legacyFallback"/> is the broader offline-profile fallback.
    /// Either may be null or whitespace.
    /// </summary>
    public static string Resolve(string? profileSkinKey, string? legacyFallback)
    {
        // Whitespace-only counts as unset, so "  " falls through to the next source.
        if (!string.IsNullOrWhiteSpace(profileSkinKey))
        {
            // Returned as given, without trimming.
            return profileSkinKey;
        }

        if (!string.IsNullOrWhiteSpace(legacyFallback))
        {
            return legacyFallback;
        }

        return DefaultSkinKey;
    }
}
