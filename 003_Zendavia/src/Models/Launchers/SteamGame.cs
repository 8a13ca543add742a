using System;
using Zendavia.Models.Steam;

namespace Zendavia.Models.Launchers;

public class SteamGame : LauncherGame
{
	/// <summary>
	/// Null when no state flags were read, which is separate from flags that are all clear.
	/// </summary>
	public SteamAppStateFlags? StateFlags { get; init; }
	public DateTimeOffset? LastPlayed { get; init; }

	/// <summary>
	/// In minutes.
	/// </summary>
	public long? PlaytimeMinutes { get; init; }

	/// <summary>
	/// In bytes.
	/// </summary>
	public long? SizeOnDisk { get; init; }
}
