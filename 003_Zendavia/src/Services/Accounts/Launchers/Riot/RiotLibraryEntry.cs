/*
 * Describes one library game: id, name, launch product, install status and an optional progress.
 */
namespace Zendavia.Services.Accounts.Launchers.Riot;

public sealed record RiotLibraryEntry(
    string GameId,
    string Name,
    string LaunchProduct,
    Zendavia.Shared.Enums.InstallStatus InstallStatus,
    double? InstallProgress
);
