/*
 * A launcher game that adds a launch product string, defaulting to empty.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Models.Launchers;

public class RiotGame : LauncherGame
{
	public string LaunchProduct { get; init; } = "";
}
