namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>A depot manifest: which depot and version it describes, and what its chunks cost to fetch.</summary>
/// <param name="DepotId">The depot it describes.</param>
/// <param name="ManifestId">The manifest's ID, the version of that depot.</param>
/// <param name="DownloadSize">How many bytes the depot's content is, compressed.</param>
/// <param name="ChunkDownloadSizes">Each chunk, by its SHA-1, and its compressed size.</param>
public sealed record SteamDepotManifest
(
    uint DepotId,
    ulong ManifestId,
    long DownloadSize,
    IReadOnlyDictionary<SteamChunkId, uint> ChunkDownloadSizes
);
