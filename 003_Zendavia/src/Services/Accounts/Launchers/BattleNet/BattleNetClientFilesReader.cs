/*
 * Reads two Battle.net client JSON files: the aggregate list of installed games, and the per-game
 * settings that mark paused updates. Both go through Parse, which requires an object root and
 * turns syntax errors into InvalidDataException. The Array and Text helpers return empty or null
 * for missing or wrongly typed properties instead of throwing.
 */
using System.Text.Json;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public sealed record BattleNetListedGame(string ProductCode, string Name, string? LaunchUri);

public static class BattleNetClientFilesReader
{
    public static IReadOnlyList<BattleNetListedGame> ReadAggregate(Stream stream) => Parse(stream, root =>
        Array(root, "installed")
            .Select(game =>
            {
                // Entries without a non-empty product_id and name are dropped, while launch_uri
                // may be null.
                var code = Text(game, "product_id");
                var name = Text(game, "name");
                return code is { Length: > 0 } && name is { Length: > 0 }
                    ? new BattleNetListedGame(code, name, Text(game, "launch_uri"))
                    : null;
            })
            .OfType<BattleNetListedGame>()
            .ToList());

    /// <summary>
    /// Only string values equal to "true", in any case, count as paused. A JSON boolean is not a
    /// string, so Text returns null for it. Game keys are matched case-insensitively.
    /// </summary>
    public static IReadOnlySet<string> ReadPausedInstalls(Stream stream) => Parse(stream, root =>
        root.TryGetProperty("Games", out var games) && games.ValueKind == JsonValueKind.Object
            ? games.EnumerateObject()
                .Where(game => string.Equals(
                    Text(game.Value, "UserPausedUpdate"),
                    "true",
                    StringComparison.OrdinalIgnoreCase))
                .Select(game => game.Name)
                .ToHashSet(StringComparer.OrdinalIgnoreCase)
            : new HashSet<string>(StringComparer.OrdinalIgnoreCase));

    private static T Parse<T>(Stream stream, Func<JsonElement, T> read)
    {
        try
        {
            // The document is disposed when read returns, so each reader materializes its results
            // with ToList or ToHashSet before that happens.
            using var document = JsonDocument.Parse(stream);
            return document.RootElement.ValueKind != JsonValueKind.Object
                ? throw new InvalidDataException("Battle.net file is not a JSON object.")
                : read(document.RootElement);
        }
        catch (JsonException error)
        {
            throw new InvalidDataException("Battle.net file is not valid JSON.", error);
        }
    }

    private static IEnumerable<JsonElement> Array(JsonElement element, string name) =>
        element.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.Array
            ? value.EnumerateArray()
            : [];

    /// <summary>
    /// Returns null when the element is not an object, the property is absent, or its value is not
    /// a string.
    /// </summary>
    private static string? Text(JsonElement element, string name) =>
        element.ValueKind == JsonValueKind.Object &&
        element.TryGetProperty(name, out var value) &&
        value.ValueKind == JsonValueKind.String
            ? value.GetString()
            : null;
}
