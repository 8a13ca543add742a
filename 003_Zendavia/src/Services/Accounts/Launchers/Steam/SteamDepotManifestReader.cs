/*
 * Parses a downloaded depot manifest into a SteamDepotManifest. Read buffers the whole stream and
 * walks its length-prefixed sections until it has found both the payload and the metadata. It
 * takes the depot ID, manifest ID and download size from the metadata. It then hands the payload
 * to ReadChunkSizes, which descends through nested protobuf messages to map each chunk's SHA-1 to
 * its compressed size. A section that runs past the end, or a missing section, throws
 * InvalidDataException.
 */
using System.Buffers.Binary;
using System.IO;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
///     Reads a downloaded depot manifest: its sections, each a magic number and a length, and the
///     protobuf fields of its payload and metadata.
/// </summary>
public static class SteamDepotManifestReader
{
    /// <summary>
    /// Each section's first four bytes, read little-endian, are compared with these two values;
    /// sections with any other value are skipped.
    /// </summary>
    private const uint _payloadMagic = 0x71F617D0;
    private const uint _metadataMagic = 0x1F4812BE;

    public static SteamDepotManifest Read(Stream stream)
    {
        // Buffering the whole stream lets sections be sliced as memory without further copies.
        // GetBuffer can be longer than the data written, so the slice is cut to ms.Length.
        using var ms = new MemoryStream();
        stream.CopyTo(ms);
        var bytes = ms.GetBuffer().AsMemory(0, (int)ms.Length);

        ReadOnlyMemory<byte>? payload = null;
        ReadOnlyMemory<byte>? metadata = null;

        var cursor = 0;

        // The loop stops once both sections are found, so later sections are never read. A
        // trailing fragment shorter than an 8-byte header is ignored.
        while (cursor + 8 <= bytes.Length && (payload is null || metadata is null))
        {
            var magic = BinaryPrimitives.ReadUInt32LittleEndian(bytes.Span[cursor..]);
            var length = BinaryPrimitives.ReadUInt32LittleEndian(bytes.Span[(cursor + 4)..]);
            cursor += 8;

            // The remaining byte count is compared as unsigned. Example: in a 100-byte file at
            // cursor 8, a length of 200 exceeds the 92 bytes left and throws.
            if (length > (uint)(bytes.Length - cursor))
                throw new InvalidDataException("Steam depot manifest section runs past the end of the file.");

            var section = bytes.Slice(cursor, (int)length);
            cursor += (int)length;

            if (magic == _payloadMagic)
                payload = section;
            else if (magic == _metadataMagic)
                metadata = section;
        }

        if (payload is null || metadata is null)
            throw new InvalidDataException("Not a Steam depot manifest.");

        // Any of these fields absent from the metadata stays zero.
        var depotId = 0u;
        ulong manifestId = 0, downloadSize = 0;

        foreach (var field in new ProtobufFields(metadata.Value))
            switch (field.Number)
            {
                case 1: depotId = (uint)field.Varint; break;
                case 2: manifestId = field.Varint; break;
                case 6: downloadSize = field.Varint; break;
            }

        // The checked cast throws OverflowException when the size exceeds long.MaxValue, instead
        // of wrapping to a negative value.
        return new SteamDepotManifest
        (
            depotId,
            manifestId,
            checked((long)downloadSize),
            ReadChunkSizes(payload.Value)
        );
    }

    /// <summary>
    /// Walks three levels of messages: payload field 1 entries, then field 6 chunk entries inside
    /// each, then the chunk's own fields. Field 1 holds the SHA-1 and field 5 holds the size.
    /// </summary>
    private static Dictionary<SteamChunkId, uint> ReadChunkSizes(ReadOnlyMemory<byte> payload)
    {
        var map = new Dictionary<SteamChunkId, uint>();

        foreach (var mapping in new ProtobufFields(payload))
        {
            if (mapping.Number != 1)
                continue;

            foreach (var chunk in new ProtobufFields(mapping.Bytes))
            {
                if (chunk.Number != 6)
                    continue;

                SteamChunkId? sha = null;
                var size = 0u;

                foreach (var field in new ProtobufFields(chunk.Bytes))
                {
                    // A field 1 whose length is not exactly 20 bytes is ignored. A chunk with no
                    // valid SHA-1 is dropped, and a chunk with no field 5 keeps a size of 0.
                    if (field.Number == 1 && field.Bytes.Length == SteamChunkId.Length)
                        sha = SteamChunkId.From(field.Bytes.Span);
                    else if (field.Number == 5)
                        size = (uint)field.Varint;
                }

                if (sha is { } id)
                    map.TryAdd(id, size);
            }
        }

        return map;
    }
}
