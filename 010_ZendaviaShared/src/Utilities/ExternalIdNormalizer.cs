/*
 * Validates and canonicalises an external game ID for a given product source. TryNormalize picks
 * one per-source normalizer by the source ID. That normalizer trims the input, changes its case
 * for Epic and Xbox, and tests the result against a precompiled pattern. A mismatch yields null,
 * which makes TryNormalize return false. An unrecognised source throws rather than returning
 * false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Zendavia.Shared.Constants;

namespace Zendavia.Shared.Utilities;

public static partial class ExternalIdNormalizer
{
    /// <summary>
    /// Steam and GOG share the same digits-only pattern; surrounding whitespace is trimmed before
    /// matching, but inner spaces or a sign still fail.
    /// </summary>
    [GeneratedRegex(@"^\d+$")]
    private static partial Regex SteamRegex();

    /// <summary>
    /// Exactly one colon between two non-empty lowercase alphanumeric parts; because input is
    /// lowercased first, " AbC:12 " normalises to "abc:12".
    /// </summary>
    [GeneratedRegex(@"^[a-z0-9]+:[a-z0-9]+$")]
    private static partial Regex EpicRegex();

    [GeneratedRegex(@"^[A-Z0-9]+$")]
    private static partial Regex XboxRegex();

    [GeneratedRegex(@"^\d+$")]
    private static partial Regex GogRegex();

    #region Fields Declarations

    private static readonly Regex steamRegex = SteamRegex();
    private static readonly Regex epicRegex = EpicRegex();
    private static readonly Regex xboxRegex = XboxRegex();
    private static readonly Regex gogRegex = GogRegex();

    #endregion Fields Declarations

    #region Methods

    public static bool TryNormalize(string externalId, long productSourceId, [NotNullWhen(true)] out string? normalizedExternalId)
    {
        // Only the four listed sources are handled; any other ID throws NotImplementedException
        // instead of reporting false.
        normalizedExternalId = productSourceId switch
        {
            ProductSourceTypes.SteamId => NormalizeSteamId(externalId),
            ProductSourceTypes.EpicId => NormalizeEpicId(externalId),
            ProductSourceTypes.XboxId => NormalizeXboxId(externalId),
            ProductSourceTypes.GogId => NormalizeGogId(externalId),
            _ => throw new NotImplementedException($"Attempted to normalize an external ID with unsupported product source ID '{productSourceId}'")
        };

        return normalizedExternalId != null;
    }

    private static string? NormalizeSteamId(string externalId)
    {
        var normalized = externalId.Trim();
        if (!steamRegex.IsMatch(normalized))
            return null;

        return normalized;
    }

    private static string? NormalizeEpicId(string externalId)
    {
        var normalized = externalId.Trim().ToLowerInvariant();
        if (!epicRegex.IsMatch(normalized))
            return null;

        return normalized;
    }

    private static string? NormalizeXboxId(string externalId)
    {
        // Uppercasing before the match lets "ab12" pass as "AB12".
        var normalized = externalId.Trim().ToUpperInvariant();
        if (!xboxRegex.IsMatch(normalized))
            return null;

        return normalized;
    }

    private static string? NormalizeGogId(string externalId)
    {
        var normalized = externalId.Trim();
        if (!gogRegex.IsMatch(normalized))
            return null;

        return normalized;
    }

    #endregion Methods
}
