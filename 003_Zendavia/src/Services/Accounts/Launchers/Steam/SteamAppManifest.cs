using Zendavia.Models.Steam;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
///     What <c>appmanifest_{appid}.acf</c> records for an install: its state, how far along any
///     transfer got, and the per-depot manifest IDs of what is staged.
/// </summary>
public sealed record SteamAppManifest
(
    uint AppId,
    string Name,
    SteamAppStateFlags StateFlags,
    int UpdateResult,
    long SizeOnDisk,
    long BytesToDownload,
    long BytesDownloaded,
    DateTimeOffset? LastUpdated,
    DateTimeOffset? LastPlayed,
    IReadOnlyDictionary<uint, ulong> StagedDepots
);
