using System.Data.Common;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Data.Sqlite;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

/// <summary>The facts Battle.net's db-cache records about the account and its catalog.</summary>
/// <param name="Account">Who the client is logged in as.</param>
/// <param name="CatalogRoot">Where the title catalog's digest chain leads.</param>
public sealed record BattleNetCachedData(BattleNetAccount? Account, string? CatalogRoot);

/// <summary>
/// Reads Battle.net's db-cache -- a small SQLite database the launcher keeps, holding the
/// account's cached data points and the catalog's digest.
/// </summary>
public static class BattleNetCachedDataReader
{
    /// <summary>
    /// Throws if the file cannot be opened; a missing row yields a null account or catalog root
    /// rather than an error.
    /// </summary>
    public static BattleNetCachedData Read(string databaseFile)
    {
        // Read-only and never created: the cache is the launcher's, and only ever read.
        var builder = new SqliteConnectionStringBuilder
            { DataSource = databaseFile, Mode = SqliteOpenMode.ReadOnly, Cache = SqliteCacheMode.Private, DefaultTimeout = 3, Pooling = false };
        using var db = new SqliteConnection(builder.ToString());
        db.Open();

        var dataPoints = Scalar(db, "SELECT value FROM key_value_store WHERE key = 'features_cached_data_points'");
        var account = dataPoints is null ? null : ReadAccount(dataPoints);
        // Only the highest version of the PUB component counts; with no such row the root is null.
        var catalogRoot = Scalar(db, "SELECT digest_hash FROM catalog_cache WHERE component = 'PUB' ORDER BY version DESC LIMIT 1");
        return new BattleNetCachedData(account, catalogRoot);
    }

    private static BattleNetAccount ReadAccount(string dataPoints)
    {
        JsonNode? root;
        try
        {
            root = JsonNode.Parse(dataPoints);
        }
        catch (JsonException ex)
        {
            // Malformed JSON surfaces as an InvalidDataException, carrying the parse error as its
            // inner exception.
            throw new InvalidDataException("Battle.net's cached account data is not valid JSON.", ex);
        }
        if (root is not JsonObject points || points["licenses"] is not JsonArray licenses)
        {
            throw new InvalidDataException("Battle.net's cached account data lists no licenses.");
        }
        return new BattleNetAccount(
            licenses.Select(license => license is JsonValue value && value.TryGetValue<long>(out var id)
                ? id : throw new InvalidDataException("Battle.net's cached account data has a license that is not a number."))
                .ToHashSet(),
            points["account_region"]?.ToString(),
            points["account_country"]?.ToString());
    }

    private static string? Scalar(SqliteConnection connection, string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        // A value stored as anything other than text, or a NULL, comes back as null.
        return command.ExecuteScalar() as string;
    }
}

/// <summary>
/// The account a Battle.net Agent serves games to, as the launcher records it in its own cache.
/// </summary>
/// <param name="Licenses">The account's game licenses, one id per entitlement.</param>
/// <param name="Region">The account's region.</param>
/// <param name="Country">The account's country.</param>
public sealed record BattleNetAccount(IReadOnlySet<long> Licenses, string? Region, string? Country);
