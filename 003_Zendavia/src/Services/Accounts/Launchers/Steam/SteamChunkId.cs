using System.Buffers.Binary;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
///     A chunk's SHA-1, the ID depot manifests refer to chunks by, held as three integers so it
///     compares and hashes by value.
/// </summary>
public readonly record struct SteamChunkId(ulong First, ulong Second, uint Third)
{
    public const int Length = 20;

    /// <summary>
    /// Reading throws if fewer than 20 bytes are given, and any extra bytes are ignored. Every ID
    /// must be built with this same split, so equal hashes give equal IDs.
    /// </summary>
    public static SteamChunkId From(ReadOnlySpan<byte> sha)
    {
        return new SteamChunkId
        (
            BinaryPrimitives.ReadUInt64LittleEndian(sha),
            BinaryPrimitives.ReadUInt64LittleEndian(sha[8..]),
            BinaryPrimitives.ReadUInt32LittleEndian(sha[16..])
        );
    }
}
