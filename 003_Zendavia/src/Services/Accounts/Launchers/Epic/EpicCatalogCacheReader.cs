/*
 * Decodes the whole stream as base64 text, parses the bytes as a JSON array and turns each array
 * element into an EpicCatalogGame when it passes every check, silently dropping the rest. Decoding
 * and JSON syntax failures are rethrown as InvalidDataException, while the lookup helpers return
 * empty sequences or null instead of throwing on missing or mistyped properties.
 */
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>
/// Reads Epic Games Launcher's base64-encoded catalog cache.
/// </summary>
public static class EpicCatalogCacheReader
{
    /// <summary>
    /// Size cap of 64 MiB, measured on the stream's length in bytes.
    /// </summary>
    const int _maxFileSize = 64 * 1024 * 1024;

    /// <summary>
    /// Reads all downloadable Epic games from a UTF-8 base64 JSON stream.
    /// </summary>
    public static IReadOnlyList<EpicCatalogGame> Read(Stream stream)
    {
        // Only seekable streams report a length, so only they are checked before the text is read.
        if (stream.CanSeek && stream.Length > _maxFileSize)
            throw new InvalidDataException("Epic catalog cache is too large.");

        using var reader = new StreamReader(stream);
        byte[] data;
        try
        {
            // The entire text is read into memory and decoded in one call.
            data = Convert.FromBase64String(reader.ReadToEnd());
        }
        catch (FormatException ex)
        {
            throw new InvalidDataException("Epic catalog cache is not base64.", ex);
        }

        try
        {
            using var document = JsonDocument.Parse(data);
            if (document.RootElement.ValueKind != JsonValueKind.Array)
                throw new InvalidDataException("Epic catalog cache is not a list.");

            // ToGame yields null for rejected elements, and OfType drops those nulls, so the list
            // holds only accepted games.
            return document.RootElement
                .EnumerateArray()
                .Select(ToGame)
                .OfType<EpicCatalogGame>()
                .ToList();
        }
        catch (JsonException ex)
        {
            throw new InvalidDataException("Epic catalog cache is not valid JSON.", ex);
        }
    }

    static EpicCatalogGame? ToGame(JsonElement item)
    {
        // Non-object array elements are skipped rather than treated as errors.
        if (item.ValueKind != JsonValueKind.Object)
            return null;

        var ns = Text(item, "namespace");
        var id = Text(item, "id");
        var title = Text(item, "title");
        // An item is kept only with non-empty namespace, id and title, a category whose path is
        // exactly "games", and a Windows app name.
        if (ns is not { Length: > 0 } || id is not { Length: > 0 }
            || title is not { Length: > 0 }
            || !Categories(item).Contains("games")
            || WindowsAppName(item) is not { } appName)
            return null;

        // For namespace "fn" and id "abc" the catalog id is "fn:abc".
        return new EpicCatalogGame($"{ns}:{id}", appName, title);
    }

    static IEnumerable<string> Categories(JsonElement item)
        => Array(item, "categories")
            .Select(category => Text(category, "path"))
            .OfType<string>();

    /// <summary>
    /// Picks the appId of the first release whose platform list holds the string "Windows" and
    /// whose appId is non-empty, or null if none does.
    /// </summary>
    static string? WindowsAppName(JsonElement item)
        => Array(item, "releaseInfo")
            .Where(release => Array(release, "platform")
                .Any(platform => platform.ValueKind == JsonValueKind.String
                    && platform.GetString() == "Windows"))
            .Select(release => Text(release, "appId"))
            .FirstOrDefault(appName => appName is { Length: > 0 });

    /// <summary>
    /// Yields nothing when the element is not an object or the property is absent or not an array.
    /// </summary>
    static IEnumerable<JsonElement> Array(JsonElement element, string name)
        => element.ValueKind == JsonValueKind.Object
            && element.TryGetProperty(name, out var value)
            && value.ValueKind == JsonValueKind.Array
            ? value.EnumerateArray()
            : Enumerable.Empty<JsonElement>();

    static string? Text(JsonElement element, string name)
        => element.ValueKind == JsonValueKind.Object
            && element.TryGetProperty(name, out var value)
            && value.ValueKind == JsonValueKind.String
                ? value.GetString()
                : null;
}
