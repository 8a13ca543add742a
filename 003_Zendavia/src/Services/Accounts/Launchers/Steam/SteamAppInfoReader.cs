/*
 * Reads Steam's appinfo.vdf and returns the name and type from each requested app's "common"
 * section. Read checks the header and loads the string table, which sits at an offset given in the
 * header. It then walks the entries from byte 16 up to that table, jumping over each one by its
 * declared size. Only the wanted ids are decoded as binary KeyValues, which look up their strings
 * in the table. Requested ids with no entry are absent from the result. The stream must be
 * seekable, and it is left open with its position moved.
 */
using ValveKeyValue;

namespace Zendavia.Services.Accounts.Launchers.Steam;

public sealed record SteamAppInfoEntry(string? Name, string? Type);

public static class SteamAppInfoReader
{
    private const uint _version41Magic = 0x07564429;
    /// <summary>
    /// Magic, universe and the eight-byte string table offset, 4 + 4 + 8 bytes.
    /// </summary>
    private const int _fileHeaderSize = 16;
    /// <summary>
    /// These bytes sit between the size field and the KeyValues payload, and the size counts them,
    /// so a size of 100 leaves a 40-byte payload.
    /// </summary>
    private const int _entryHeaderSize = 60;

    private static readonly KVSerializer _binarySerializer = KVSerializer.Create(KVSerializationFormat.KeyValues1Binary);

    public static IReadOnlyDictionary<uint, SteamAppInfoEntry> Read(Stream stream, IReadOnlySet<uint> appIds)
    {
        using var reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
        var magic = reader.ReadUInt32();
        if (magic != _version41Magic)
            throw new InvalidDataException($"Unsupported appinfo.vdf version {magic & 0xff}.");

        reader.ReadUInt32(); // Universe
        var stringTableOffset = reader.ReadInt64();
        if (stringTableOffset < _fileHeaderSize || stringTableOffset > stream.Length)
            throw new InvalidDataException("appinfo.vdf string table offset is outside the file.");

        // ReadStringTable moves the stream to the table, so the position is set back to the first
        // entry afterwards.
        var options = new KVSerializerOptions { StringTable = new StringTable(ReadStringTable(reader, stringTableOffset)) };
        var entries = new Dictionary<uint, SteamAppInfoEntry>();
        stream.Position = _fileHeaderSize;
        while (stream.Position < stringTableOffset)
        {
            var appId = reader.ReadUInt32();
            // An app id of zero ends the walk early, even if bytes remain before the string table.
            if (appId == 0) break;

            var size = reader.ReadUInt32();
            var next = stream.Position + size;
            if (size < _entryHeaderSize || next > stringTableOffset)
                throw new InvalidDataException($"appinfo.vdf entry for app {appId} has an invalid size.");

            if (appIds.Contains(appId))
            {
                stream.Position += _entryHeaderSize;
                using var payload = new MemoryStream(reader.ReadBytes((int)size - _entryHeaderSize), false);
                var common = SteamKeyValues.Child(_binarySerializer.Deserialize(payload, options).Root, "common");
                entries[appId] = new SteamAppInfoEntry(
                    common is null ? null : SteamKeyValues.Text(common, "name"),
                    common is null ? null : SteamKeyValues.Text(common, "type"));
            }

            // Seeking to the precomputed end keeps the walk aligned whether or not the payload was
            // read.
            stream.Position = next;
        }
        return entries;
    }

    private static string[] ReadStringTable(BinaryReader reader, long offset)
    {
        var stream = reader.BaseStream;
        stream.Position = offset;
        var count = reader.ReadUInt32();
        // Every string takes at least its terminating byte, so a larger count cannot fit in the
        // remaining bytes; the check also bounds the array allocated below.
        if (count > stream.Length - stream.Position)
            throw new InvalidDataException("appinfo.vdf string table count exceeds the file size.");

        var strings = new string[count];
        using var bytes = new MemoryStream();
        for (var index = 0; index < count; index++)
        {
            bytes.SetLength(0);
            int next;
            while ((next = stream.ReadByte()) > 0) bytes.WriteByte((byte)next);

            if (next < 0) throw new InvalidDataException("appinfo.vdf string table ends mid-string.");

            // GetBuffer avoids a copy, and Length limits the decode to the bytes written since
            // SetLength(0).
            strings[index] = System.Text.Encoding.UTF8.GetString(bytes.GetBuffer(), 0, (int)bytes.Length);
        }
        return strings;
    }
}
