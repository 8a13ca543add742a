/*
 * Launcher-specific game types, each adding one launcher-specific field to LauncherGame.
 */
using Zendavia.Mvvm;

namespace Zendavia.Models.Launchers;

public class BattleNetGame : LauncherGame
{
    public string? LaunchUri { get; init; }
}

public class EpicGame : LauncherGame
{
    public required string AppName { get; init; }
}
