using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

using System.Text.RegularExpressions;

namespace Zendavia.Shared.Utilities;

public static partial class StringUtilities
{
    /// <summary>
    /// A null salt hashes the input alone, while an empty salt still adds the "|" separator, so the
    /// two give different hashes. The result is a 44-character Base64 SHA-256 string.
    /// </summary>
    public static string GetHash(string input, string? salt = null)
    {
        var saltedInput = salt == null ? input : $"{salt}|{input}";
        var bytes = Encoding.UTF8.GetBytes(saltedInput);
        var hash = SHA256.HashData(bytes);
        return Convert.ToBase64String(hash);
    }

    /// <summary>
    /// Example: "  Café,  Déjà-vu! " becomes "cafe dejavu", or "café déjàvu" when diacritics are
    /// kept.
    /// </summary>
    public static string Normalize(string input, bool preserveDiacritics = false)
    {
        // 1) Trim (and treat nulls as empty)
        if (string.IsNullOrWhiteSpace(input))
        {
            return string.Empty;
        }

        // 2) Unicode normalize (FormD decomposes, FormC composes)
        //    FormD when diacritics are removed, FormC when they are preserved.
        var working = input.Trim().Normalize(preserveDiacritics ? NormalizationForm.FormC : NormalizationForm.FormD);

        // 3) If we're *not* preserving diacritics, remove them
        if (!preserveDiacritics)
        {
            var stripped = new StringBuilder();
            foreach (var ch in working)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(ch);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stripped.Append(ch);
                }
            }
            // Re-normalize in FormC to get composed characters
            working = stripped.ToString().Normalize(NormalizationForm.FormC);
        }

        // 4) Remove punctuation/symbols except \w (word chars) and \s (whitespace).
        working = NeitherAlphanumericNorWhitespace().Replace(working, "");

        // 5) Collapse multiple whitespace into a single space
        working = WhitespaceRuns().Replace(working, " ");

        // 6) Lower-case it so that comparisons are case-insensitive
        return working.ToLowerInvariant();
    }

    /// <summary>
    /// Only trims and lower-cases; it does not check the address format.
    /// </summary>
    public static string NormalizeEmailAddress(string emailAddress) => emailAddress.Trim().ToLowerInvariant();

    // Regex that removes characters neither alphanumeric nor whitespace.
    [GeneratedRegex(@"[^\w\s]")]
    private static partial Regex NeitherAlphanumericNorWhitespace();

    // Regex that collapses multiple consecutive whitespace chars into one.
    [GeneratedRegex(@"\s+")]
    private static partial Regex WhitespaceRuns();
}
