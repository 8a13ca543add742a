using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Zendavia.Services.Accounts.Launchers.Riot;

/// Read Riot's own files: the Client's install record, a product's install folder, and whether the Client is due an update.
public static partial class RiotClientFilesReader
{
    /// Every Client path the install record names: the default one first, then the live one.
    public static IReadOnlyList<string> ReadClientPaths(Stream stream)
    {
        var installs = ParseObject(stream, "RiotClientInstalls.json");
        // A missing key or a non-string value yields an empty path, which is then dropped;
        // duplicates differing only in case keep the first, so the default path wins over an
        // identical live one.
        return new[] { "rc_default", "rc_live" }
            .Select(key => (installs[key] as JsonValue)?.ToString() ?? "")
            .Where(path => !string.IsNullOrWhiteSpace(path))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
    }

    /// The install folder a product's settings name in product_install_full_path, quoted or bare.
    public static string ReadInstallPath(Stream stream)
    {
        using var reader = new StreamReader(stream);
        var match = InstallPath().Match(reader.ReadToEnd());
        // A quoted empty value or a bare value of only spaces counts as no folder, not as the
        // current directory.
        return match.Success && match.Groups["path"].Value.Trim() is { Length: > 0 } path
            ? path
            : throw new InvalidDataException("Riot's product settings name no complete install folder.");
    }

    /// Whether the Client reports an update as available or required.
    public static bool ReadUpdateDue(Stream stream)
    {
        // A missing status object reads as no update due rather than as an error.
        var status = ParseObject(stream, "update-status.json")["status"];
        return IsTrue(status?["updateAvailable"]) || IsTrue(status?["updateRequired"]);
    }

    /// True only for a JSON true literal; a missing field or any other value is false.
    private static bool IsTrue(JsonNode? value)
        => value is JsonValue v && v.GetValueKind() == JsonValueKind.True;

    /// <summary>
    /// Wraps a parse failure and a non-object root in InvalidDataException so callers catch one
    /// exception type for a bad file.
    /// </summary>
    private static JsonObject ParseObject(Stream stream, string fileName)
    {
        try
        {
            return JsonNode.Parse(stream) as JsonObject
                ?? throw new InvalidDataException($"Riot's {fileName} is not a JSON object.");
        }
        catch (JsonException ex)
        {
            throw new InvalidDataException($"Riot's {fileName} is not valid JSON.", ex);
        }
    }

    /// The install folder line, read without a YAML parser.
    [GeneratedRegex(
        "^product_install_full_path:[ \\t]*(?:\"(?<path>[^\"\\r\\n]*)\"|(?<path>[^\"\\s][^\"\\r\\n]*?))[ \\t]*\\r?$",
        RegexOptions.Multiline)]
    private static partial Regex InstallPath();
}
