/*
 * Pairs the library entries found with the game ids listed as unreadable.
 */
namespace Zendavia.Services.Accounts.Launchers.Riot;

public sealed record RiotScan(
    IReadOnlyList<RiotLibraryEntry> Entries,
    IReadOnlyList<string> UnreadableGameIds
);
