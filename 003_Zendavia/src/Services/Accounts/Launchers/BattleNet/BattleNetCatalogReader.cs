/*
 * Reads Battle.net catalog JSON in two ways. ReadFragmentHashes pulls usable fragment hashes from
 * a root file, and CachedFile turns each hash into a path inside the cache folder. ReadGames turns
 * a products file into games whose rules come from program_configuration. IsOwnedBy then checks
 * each rule's match condition against an account's licenses, region and country. Both readers
 * share Parse, which reports every bad input as InvalidDataException.
 */
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public sealed record BattleNetCatalogGame(
    string ProgramId,
    string Name,
    IReadOnlyList<string> InstallUids,
    IReadOnlyList<BattleNetCatalogRule> Rules)
{
    /// <summary>
    /// A game counts as free only when one rule both adds the retail product and adds the
    /// play_for_free tag. Such a game is owned by every account.
    /// </summary>
    public bool IsFreeToPlay =>
        Rules.Any(rule => rule.AddsFullGame && rule.FreeToPlay);

    public bool IsOwnedBy(BattleNetAccount account) =>
        IsFreeToPlay || Rules.Any(rule => rule.AddsFullGame && Matches(rule.Match, account));

    /// <summary>
    /// A null match means the rule has no condition and applies to everyone. In an object, every
    /// key must hold. Literal booleans are used as they are, and arrays, strings or numbers count
    /// as false.
    /// </summary>
    private static bool Matches(JsonNode? condition, BattleNetAccount account) => condition switch
    {
        null => true,
        JsonObject terms => terms.All(term => Matches(term.Key, term.Value, account)),
        JsonValue value when value.GetValueKind() is JsonValueKind.True or JsonValueKind.False => value.GetValue<bool>(),
        _ => false,
    };

    private static bool Matches(string term, JsonNode? value, BattleNetAccount account) => term switch
    {
        "license_id" => Values(value).Any(license =>
            long.TryParse(license, out var id) && account.Licenses.Contains(id)),
        "account_region" => Values(value).Contains(account.Region, StringComparer.OrdinalIgnoreCase),
        "account_country" => Values(value).Contains(account.Country, StringComparer.OrdinalIgnoreCase),
        "any_of" => Conditions(value).Any(condition => Matches(condition, account)),
        "all_of" => Conditions(value).All(condition => Matches(condition, account)),
        "none_of" => !Conditions(value).Any(condition => Matches(condition, account)),
        "not" => !Matches(value, account),
        // Client-generation, build, host, port and unknown terms cannot be
        // resolved for this account. Treat them as non-owning, not as public.
        _ => false,
    };

    /// <summary>
    /// Anything other than an array yields no conditions, so any_of becomes false while all_of and
    /// none_of become true.
    /// </summary>
    private static IEnumerable<JsonNode?> Conditions(JsonNode? value) => value is JsonArray items
        ? items
        : new JsonArray();

    /// <summary>
    /// A single scalar is treated as a one-item list. Objects or arrays nested as items become null
    /// entries.
    /// </summary>
    private static IEnumerable<string> Values(JsonNode? value) => value is JsonArray items
        ? items.Select(item => item is JsonValue json ? json.ToString() : null)
        : [value is JsonValue json ? json.ToString() : null];
}

public static class BattleNetCatalogReader
{
    public static bool IsHash(string text)
    {
        // The length check guarantees the four leading characters that CachedFile splits into two
        // folder levels.
        return text.Length > 4 && text.All(char.IsAsciiHexDigit);
    }

    public static string CachedFile(string cacheFolder, string hash)
    {
        // For example, hash "abcdef12" maps to cacheFolder/ab/cd/abcdef12.
        return Path.Combine(cacheFolder, hash[..2], hash.Substring(2, 2), hash);
    }

    public static IReadOnlyList<string> ReadFragmentHashes(Stream stream)
    {
        // Fragments that require others or are encrypted are skipped. A missing or non-scalar hash
        // becomes "" and is then dropped by IsHash.
        return Parse(stream)["fragments"] is JsonArray fragments
            ? fragments.OfType<JsonObject>()
                .Where(fragment => fragment["requires"] is null && fragment["encrypted_hash"] is null)
                .Select(fragment => fragment["hash"] is JsonValue hash ? hash.ToString() : "")
                .Where(IsHash)
                .ToList()
            : throw new InvalidDataException("The Battle.net catalog root lists no fragments.");
    }

    public static IReadOnlyList<BattleNetCatalogGame> ReadGames(Stream stream)
    {
        var root = Parse(stream);
        var configuration = root["program_configuration"] as JsonObject;
        var names = root["strings"]?["default"] as JsonObject;
        // Products without a base object holding a scalar program_id are skipped.
        return (root["products"] as JsonArray ?? [])
            .Select(product => product?["base"] as JsonObject)
            .Where(product => product?["program_id"] is JsonValue)
            .Select(product =>
            {
                var program = product!["program_id"]!.ToString();
                var config = configuration?[program];
                // Only the retail uid is kept; without one the list stays empty.
                IReadOnlyList<string> installUids = product["types"]?["retail"]?["uid"] is JsonValue uid ? [uid.ToString()] : [];
                // First-run rules come before each-run rules. A program with no configuration gets
                // no rules, so no account owns it unless it is free.
                IReadOnlyList<BattleNetCatalogRule> rules = [..Rules(config?["run_first_rule"]), ..Rules(config?["run_each_rule"])];
                return new BattleNetCatalogGame(
                    program,
                    names?[product["name"]?.ToString() ?? ""]?.ToString() ?? program,
                    installUids,
                    rules);
            })
            .ToList();
    }

    private static List<BattleNetCatalogRule> Rules(JsonNode? rules)
    {
        return (rules as JsonArray ?? [])
            .OfType<JsonObject>()
            .Select(rule =>
            {
                // Each rule's actions are scanned for the two flags; a missing actions array
                // leaves both false.
                var actions = (rule["actions"] as JsonArray ?? []).OfType<JsonObject>().ToList();
                return new BattleNetCatalogRule(
                    rule["match"],
                    actions.Any(action => action["add_product"]?["product_id"]?["type"]?.ToString() == "retail"),
                    actions.Any(action => action["add_tag"]?["name"]?.ToString() == "play_for_free"));
            })
            .ToList();
    }

    private static JsonObject Parse(Stream stream)
    {
        try
        {
            // A root that is an array, scalar or null is rejected. Syntax errors are rewrapped so
            // callers handle a single exception type.
            return JsonNode.Parse(stream) as JsonObject
                ?? throw new InvalidDataException("A Battle.net catalog file is not a JSON object.");
        }
        catch (JsonException error)
        {
            throw new InvalidDataException("A Battle.net catalog file is not valid JSON.", error);
        }
    }
}
