using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Zendavia.Services.Accounts.Launchers.Battlestate;

/// <summary>A game the Battlestate Games Launcher recognizes on this machine.</summary>
/// <param name="Name">The product's Launcher catalog name.</param>
/// <param name="SelectedBranch">The branch whose folder holds the game.</param>
/// <param name="Installing">Whether that branch's Launcher record says a transfer is unfinished.</param>
public sealed record BsgOwnedGame(string Name, string SelectedBranch, bool Installing);

/// <summary>The Battlestate Games Launcher's recorded settings.</summary>
/// <param name="Games">Every product it recognized, in its recorded order.</param>
/// <param name="GamesRootDir">The folder every installed branch sits under.</param>
/// <param name="TempFolder">The Launcher's transfer folder, whose parent holds <c>BsgLauncher.exe</c>.</param>
public sealed record BsgSettings(IReadOnlyList<BsgOwnedGame> Games, string GamesRootDir, string TempFolder);

/// <summary>Reads the Battlestate Games Launcher's recorded files.</summary>
public static partial class BsgFilesReader
{
	/// <summary>the Launcher's own settings file; its <c>games</c> list spells out the launcher catalog names Zendavia saves.</summary>
	public static BsgSettings ReadSettings(Stream stream)
	{
		JsonObject document;
		try
		{
			document = JsonNode.Parse(stream) as JsonObject
				?? throw new InvalidDataException("The Battlestate launcher's settings are not a JSON object.");
		}
		catch (JsonException exception)
		{
			throw new InvalidDataException("The Battlestate launcher's settings are not valid JSON.", exception);
		}
		if (document["games"] is not JsonArray gamesValue)
		{
			throw new InvalidDataException("The Battlestate launcher's settings list no games.");
		}
		// Entries that are not objects or lack a name are dropped rather than failing the whole
		// file.
		var games = gamesValue.OfType<JsonObject>()
			.Where(game => game["name"] is JsonValue)
			.Select(game =>
			{
				// a game without a selected branch is on the live branch
				var selected = game["selectedBranch"] is JsonValue selectedValue ? selectedValue.ToString() : "live";
				// A missing branches array counts as not installing; only a literal JSON true on
				// the selected branch counts.
				return new BsgOwnedGame(game["name"].ToString(), selected, (game["branches"] as JsonArray ?? []).OfType<JsonObject>()
					.Any(candidate => candidate["name"]?.ToString() == selected && candidate["isInInstallationProgress"] is JsonValue value
						&& value.GetValueKind() == JsonValueKind.True));
			}).ToList();
		// A missing or empty root or temp folder becomes null instead of throwing.
		return new BsgSettings(games, Text(document["gamesRootDir"]), Text(document["tempFolder"]));
	}

	/// <summary>A JSON value's text, or null when the node is missing, not a value or empty.</summary>
	private static string Text(JsonNode value) => value is JsonValue valueNode && valueNode.ToString() is { Length: > 0 } text ? text : null;

	/// <summary>The Launcher executable in the parent of its transfer folder.</summary>
	public static string LauncherNextTo(string tempFolder)
		=> tempFolder is { } temp && Path.GetDirectoryName(temp.TrimEnd('\\', '/')) is { Length: > 0 } parent
			? Path.Combine(parent, "BsgLauncher.exe") : null;

	/// <summary>
	/// The version a Battlestate game's Launcher recorded it installed: the JSON consistency
	/// info at its root, without reading the file list behind it.
	/// </summary>
	public static string ReadInstalledVersion(Stream stream)
	{
		// Reads only the first 4096 bytes, so the Version key must appear within them as the
		// object's first property.
		var bytes = new byte[4096];
		// A shorter stream is read whole without throwing; only the bytes actually read are
		// decoded.
		var count = stream.ReadAtLeast(bytes, bytes.Length, throwOnEndOfStream: false);
		var match = Version().Match(Encoding.UTF8.GetString(bytes, 0, count));
		// A missing or empty version string throws, since the pattern needs at least one
		// character.
		return match is { Success: true } ? match.Groups["version"].Value
			: throw new InvalidDataException("A Battlestate game's ConsistencyInfo records no version.");
	}

	/// <summary>
	/// The one-second timeout bounds matching on unexpected input.
	/// </summary>
	[GeneratedRegex("^\\s*\\{\\s*\"Version\"\\s*:\\s*\"(?<version>[^\"]+)\"", RegexOptions.None, 1000)]
	private static partial Regex Version();
}

/// <summary>One product's recorded update state.</summary>
/// <param name="State">The branch's package state.</param>
/// <param name="UpdateState">The update activity, if any.</param>
/// <param name="InstalledVersion">The installed build's version.</param>
/// <param name="Progress">The activity's percentage, or null while that cannot be read.</param>
public sealed record BsgGameLog(string State, string UpdateState, string InstalledVersion, double? Progress);
