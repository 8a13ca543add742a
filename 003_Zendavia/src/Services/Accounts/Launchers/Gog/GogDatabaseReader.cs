using System.Globalization;
using System.IO;
using System.Text.Json;
using Zendavia.Shared.Enums;
using Microsoft.Data.Sqlite;

namespace Zendavia.Services.Accounts.Launchers.Gog;

// One product in the local game database. Title is null until some cached data names it, and
// InstallationPath is whatever GOG Galaxy recorded
public sealed record GogProduct(string ProductId, string Title, string InstallationPath, bool Owned);

// One queued or running job, named as the client names it
public sealed record GogJob(string ProductId, string Name);

// What the local database tells us about the library
//
// Everything here is read from files the GOG client maintains, not asked of its API
//
// Read on a read-only connection of its own, so it never takes a write lock
public static class GogDatabaseReader
{
	public static IReadOnlyList<GogProduct> ReadProducts(string databaseFile)
	{
		using var connection = Open(databaseFile);
		var tables = Tables(connection);

		if (!tables.Contains("InstalledBaseProducts"))
			throw new InvalidDataException("The database has no InstalledBaseProducts table.");

		var installed = new Dictionary<string, string>(StringComparer.Ordinal);
		// Rows with no product id or a blank path are skipped, and the first path seen for an id
		// wins over later duplicates.
		foreach (var (productId, path) in Rows(connection, "SELECT productId, installationPath FROM InstalledBaseProducts"))
		{
			if (productId == null || string.IsNullOrWhiteSpace(path))
				continue;

			installed.TryAdd(productId, path.Trim());
		}

		// Galaxy's own record of what the account holds. DLC releases are left out wherever
		// ReleaseProperties marks them; tables that may be missing are read only where they exist
		var owned = new HashSet<string>(StringComparer.Ordinal);
		if (tables.Contains("LibraryReleases") && tables.Contains("LicensedReleases"))
		{
			var dlcFilter = tables.Contains("ReleaseProperties")
				? """
				AND NOT EXISTS (
					SELECT 1 FROM ReleaseProperties properties
					WHERE properties.releaseKey = library.releaseKey AND properties.isDlc = 1)
				"""
				: "";

			// The LIKE escape makes the underscore literal, so only keys that begin with "gog_"
			// match, not any character after "gog".
			foreach (var (key, _) in Rows(connection, $"""
				SELECT library.releaseKey, NULL
				FROM LibraryReleases library
				JOIN LicensedReleases licensed ON licensed.libraryId = library.id
				WHERE licensed.isOwned AND library.releaseKey LIKE 'gog\_%' ESCAPE '\'
				{dlcFilter}
				"""))
			{
				// Keys whose suffix is not a plain unsigned number give no id and are dropped
				// here.
				if (ProductIdOf(key) is { } productId)
					owned.Add(productId);
			}
		}

		// Titles come from what the client has cached. LimitedDetails is keyed by productId;
		// in GamePieces the releaseKey is what carries the id
		var titles = new Dictionary<string, string>(StringComparer.Ordinal);
		if (tables.Contains("LimitedDetails"))
		{
			foreach (var (productId, title) in Rows(connection, "SELECT productId, title FROM LimitedDetails"))
			{
				if (productId != null && !string.IsNullOrWhiteSpace(title))
					titles.TryAdd(productId, title.Trim());
			}
		}

		if (tables.Contains("GamePieces") && tables.Contains("GamePieceTypes"))
		{
			const string query = """
				SELECT pieces.releaseKey, pieces.value
				FROM GamePieces pieces
				JOIN GamePieceTypes types ON types.id = pieces.gamePieceTypeId
				WHERE types.type = 'title'
				""";

			// LimitedDetails titles were added first, so TryAdd keeps them over any title from
			// GamePieces.
			foreach (var (releaseKey, value) in Rows(connection, query))
			{
				if (ProductIdOf(releaseKey) is not { } productId)
					continue;

				// The value is a JSON object carrying the title among its members
				if (TitlePiece(value) is { } title)
					titles.TryAdd(productId, title);
			}
		}

		// A product is listed once if it is owned, installed or both. Title and folder stay null
		// where no row supplied them.
		return owned
			.Union(installed.Keys)
			.Order(StringComparer.Ordinal)
			.Select(productId => new GogProduct(
				productId,
				titles.GetValueOrDefault(productId),
				installed.GetValueOrDefault(productId),
				owned.Contains(productId)))
			.ToList();
	}

	// Installs and updates are both read as jobs, each table only where it exists
	public static IReadOnlyList<GogJob> ReadJobs(string databaseFile)
	{
		using var connection = Open(databaseFile);
		var tables = Tables(connection);

		if (!tables.Contains("Jobs"))
			throw new InvalidDataException("The database has no Jobs table.");

		var jobs = new List<GogJob>();

		// A product with both an install and an update job appears twice, once from each table.
		foreach (var table in new[] { "InstallProductJobs", "UpdateProductJobs" })
		{
			if (!tables.Contains(table))
				continue;

			foreach (var (productId, name) in Rows(connection, $"SELECT productId, gameName FROM {table}"))
			{
				if (productId != null)
					jobs.Add(new GogJob(productId, name ?? ""));
			}
		}

		return jobs;
	}

	private static SqliteConnection Open(string databaseFile)
	{
		var builder = new SqliteConnectionStringBuilder
		{
			DataSource = databaseFile,
			Mode = SqliteOpenMode.ReadOnly,
			Pooling = false,
			DefaultTimeout = 3,
		};

		var connection = new SqliteConnection(builder.ToString());

		try
		{
			connection.Open();

			using var pragma = connection.CreateCommand();
			// query_only refuses writes even if the connection was opened some other way.
			// busy_timeout waits up to 3000 ms, matching the 3-second DefaultTimeout, while the
			// client holds a lock.
			pragma.CommandText = "PRAGMA query_only = ON; PRAGMA busy_timeout = 3000;";
			pragma.ExecuteNonQuery();
			return connection;
		}
		catch
		{
			connection.Dispose();
			throw;
		}
	}

	private static HashSet<string> Tables(SqliteConnection connection)
	{
		// Names compare case-insensitively, so lookups still match if the client changes the
		// casing of a table.
		var tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		try
		{
			foreach (var (name, _) in Rows(connection, "SELECT name, NULL FROM sqlite_master WHERE type = 'table'"))
			{
				if (name != null)
					tables.Add(name);
			}
		}
		catch (SqliteException ex) when (ex.SqliteErrorCode == 26) // SQLITE_NOTADB: not a database at all
		{
			throw new InvalidDataException("The file is not a SQLite database.", ex);
		}

		return tables;
	}

	/// <summary>
	/// Rows are read lazily, and the reader stays open until enumeration ends or is abandoned.
	/// </summary>
	private static IEnumerable<(string?, string?)> Rows(SqliteConnection connection, string query)
	{
		using var command = connection.CreateCommand();
		command.CommandText = query;
		using var reader = command.ExecuteReader();

		while (reader.Read())
			yield return (Text(reader, 0), Text(reader, 1));
	}

	// Nothing is assumed about a column's declared type
	private static string? Text(SqliteDataReader reader, int ordinal)
		=> reader.IsDBNull(ordinal) ? null : Convert.ToString(reader.GetValue(ordinal), CultureInfo.InvariantCulture);

	// "gog_1207660237" - the product's own id as GOG keeps it
	private static string? ProductIdOf(string? releaseKey)
		=> releaseKey is not null
		   && releaseKey.StartsWith("gog_", StringComparison.Ordinal)
		   && ulong.TryParse(releaseKey.AsSpan(4), NumberStyles.None, CultureInfo.InvariantCulture, out var id)
			? id.ToString(CultureInfo.InvariantCulture)
			: null;

	private static string? TitlePiece(string? value)
	{
		if (string.IsNullOrWhiteSpace(value))
			return null;

		try
		{
			// Malformed JSON yields null here instead of failing the whole read.
			using var json = JsonDocument.Parse(value);
			return json.RootElement.ValueKind == JsonValueKind.Object
			       && json.RootElement.TryGetProperty("title", out var title)
			       && title.ValueKind == JsonValueKind.String
			       && !string.IsNullOrWhiteSpace(title.GetString())
				? title.GetString()!.Trim()
				: null;
		}
		catch (JsonException)
		{
			return null;
		}
	}
}
