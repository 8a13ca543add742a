/*
 * Parses one JSON object from the stream, requires FormatVersion to be exactly 0 and builds an
 * EpicInstallItem from its properties. Six fields must be non-empty strings or reading fails with
 * InvalidDataException, while the other text fields default to empty strings. JSON syntax errors
 * are rethrown as InvalidDataException too.
 */
using System.IO;
using System.Text.Json;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>
/// Reads one Epic Games Launcher install record.
/// </summary>
public static class EpicInstallItemReader
{
    const int _supportedFormatVersion = 0;

    /// <summary>
    /// Reads one installation record.
    /// </summary>
    public static EpicInstallItem Read(Stream stream)
    {
        try
        {
            using var document = JsonDocument.Parse(stream);
            var root = document.RootElement;
            if (root.ValueKind != JsonValueKind.Object)
                throw new InvalidDataException("Epic install record is not a JSON object.");

            // A missing, non-numeric or non-Int32 FormatVersion gives null, which never equals 0,
            // so such records are rejected as unsupported.
            if (Number(root, "FormatVersion") != _supportedFormatVersion)
                throw new InvalidDataException("Unsupported Epic install record format.");

            return new(
                Required(root, "InstallationGuid"),
                Required(root, "AppName"),
                Required(root, "DisplayName"),
                Required(root, "CatalogNamespace"),
                Required(root, "CatalogItemId"),
                Text(root, "MainGameAppName"),
                root.TryGetProperty("bIsIncompleteInstall", out var incomplete)
                && incomplete.ValueKind == JsonValueKind.True,
                Required(root, "InstallLocation"),
                Text(root, "ManifestLocation"),
                Text(root, "CompleteManifestPath"),
                Text(root, "PendingManifestPath"),
                Text(root, "StagingLocation"));
        }
        catch (JsonException ex)
        {
            throw new InvalidDataException("Epic install record is not valid JSON.", ex);
        }
    }

    /// <summary>
    /// Treats a missing, non-string or empty property alike and names the property in the exception
    /// message.
    /// </summary>
    static string Required(JsonElement root, string name)
    {
        var value = Text(root, name);
        if (value is not { Length: > 0 })
            throw new InvalidDataException($"Epic install record has no {name}.");

        return value;
    }

    /// <summary>
    /// Returns an empty string instead of null, so optional fields of the record are never null.
    /// </summary>
    static string Text(JsonElement root, string name)
        => root.TryGetProperty(name, out var value)
            && value.ValueKind == JsonValueKind.String
                ? value.GetString()!
                : string.Empty;

    /// <summary>
    /// A value such as 1.5 or one beyond Int32 range fails TryGetInt32 and gives null.
    /// </summary>
    static int? Number(JsonElement root, string name)
        => root.TryGetProperty(name, out var value)
           && value.ValueKind == JsonValueKind.Number
           && value.TryGetInt32(out var number)
                ? number
                : null;
}
