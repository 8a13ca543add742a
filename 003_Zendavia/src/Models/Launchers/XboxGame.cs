using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Models.Launchers;

/// <summary>
/// AppUserModelId should be: {PFN}!{AppId}
/// </summary>
public class XboxGame : LauncherGame
{
	/// <summary>
	/// No initializer, so it stays null unless set at construction.
	/// </summary>
	public string AppUserModelId { get; init; }
}
