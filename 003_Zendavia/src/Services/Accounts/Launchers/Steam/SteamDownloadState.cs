namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
///     How far a content transfer has got: the manifest it fetches and the chunks already done.
/// </summary>
public sealed record SteamDownloadState
(
    ulong ManifestId,
    IReadOnlyList<SteamChunkId> CompletedChunks
);
