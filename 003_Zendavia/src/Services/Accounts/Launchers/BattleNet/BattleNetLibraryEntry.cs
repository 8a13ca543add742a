/*
 * Describes one library game: its id, name, launch URI, install state and optional progress.
 */
using Zendavia.Shared.Enums;


namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public sealed record BattleNetLibraryEntry(
    string GameId,
    string Name,
    string LaunchUri,
    InstallStatus InstallStatus,
    double? InstallProgress
);
