/*
 * Copies the whole stream into memory, rejects input shorter than the 24-byte header or lacking
 * the Magic prefix, then returns the little-endian 64-bit value at offset 8 together with one
 * chunk id per full 24-byte record after the header.
 */
using System.Buffers.Binary;

namespace Zendavia.Services.Accounts.Launchers.Steam;

public static class SteamDownloadStateReader
{
    const        int          _headerSize = 24;
    const        int          _recordSize = 24;
    static       ReadOnlySpan<byte> Magic => [77, 79, 52, 50];

    public static SteamDownloadState Read(Stream stream)
    {
        using MemoryStream buffered = new();
        stream.CopyTo(buffered);
        Span<byte> bytes = buffered.GetBuffer().AsSpan(0, (int)buffered.Length);
        if (bytes.Length < _headerSize || !bytes.StartsWith(Magic))
            throw new InvalidDataException("Not a Steam download state file.");

        List<SteamChunkId> chunks = new((bytes.Length - _headerSize) / _recordSize);
        // A partial record at the end is ignored: 24 + 50 bytes gives two records, leaving 2 bytes
        // unread.
        for (int offset = _headerSize; offset + _recordSize <= bytes.Length; offset += _recordSize)
            chunks.Add(SteamChunkId.From(bytes[offset..]));
        return new(BinaryPrimitives.ReadUInt64LittleEndian(bytes[8..]), chunks);
    }
}
