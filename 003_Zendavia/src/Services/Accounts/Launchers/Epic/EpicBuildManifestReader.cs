/*
 * Parses a binary Epic build manifest into a map from file path to size and SHA-1. Read has
 * ReadData check the fixed header, load and, if flagged, inflate the payload, then verify its
 * length and SHA-1. SpanReader then walks the payload as three length-prefixed sections and
 * decodes only the third, the file list. Every length and count is checked against the bytes still
 * unread, so malformed input ends in InvalidDataException rather than an oversized allocation or
 * an out-of-range slice.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>Reads binary Epic build manifests without allowing declared counts to exceed the stored data.</summary>
public static class EpicBuildManifestReader
{
    private const uint _magic = 0x44BEC00C;
    private const int _headerSize = 41;
    private const byte _storedCompressed = 0b0001;
    private const byte _storedEncrypted = 0b0010;
    /// <summary>
    /// Both declared sizes are capped at 256 MiB, which also keeps the later int casts
    /// non-negative.
    /// </summary>
    private const int _maxDataSize = 1024 * 1024 * 256;

    public static EpicBuildManifest Read(Stream stream)
    {
        var data = ReadData(stream);
        var reader = new SpanReader(data);
        // Section moves this reader past the whole section, so the first two are skipped by
        // discarding the readers it returns.
        reader.Section()/*Manifest metadata*/;
        reader.Section()/*Chunk metadata*/;
        return ReadFileList(reader.Section());
    }

    private static byte[] ReadData(Stream stream)
    {
        Span<byte> header = stackalloc byte[_headerSize];
        stream.ReadExactly(header);
        if (BinaryPrimitives.ReadUInt32LittleEndian(header) != _magic) throw new InvalidDataException("Not an Epic binary build manifest.");
        var headerSize = BinaryPrimitives.ReadUInt32LittleEndian(header[4..]);
        var dataSize = BinaryPrimitives.ReadUInt32LittleEndian(header[8..]);
        var storedSize = BinaryPrimitives.ReadUInt32LittleEndian(header[12..]);
        // Bytes 16 to 35 hold the SHA-1 of the payload after inflating; bytes 37 to 40 are not
        // read.
        var sha1 = header[16..36].ToArray();
        var storedFlags = header[36];
        if (headerSize != _headerSize || dataSize > _maxDataSize || storedSize > _maxDataSize)
            throw new InvalidDataException("Epic build manifest header is out of range.");
        if ((storedFlags & _storedEncrypted) != 0)
            throw new InvalidDataException("Epic build manifest is encrypted.");

        var stored = new byte[(int)storedSize];
        stream.ReadExactly(stored);
        // An uncompressed payload is used as stored, so the length check below then compares
        // storedSize with dataSize.
        var data = (storedFlags & _storedCompressed) != 0 ? Inflate(stored, (int)dataSize) : stored;
        if (data.Length != dataSize || !SHA1.HashData(data).AsSpan().SequenceEqual(sha1))
            throw new InvalidDataException("Epic build manifest data does not match its header.");
        return data;
    }

    private static byte[] Inflate(byte[] stored, int dataSize)
    {
        var data = new byte[dataSize];
        using var inflate = new ZLibStream(new MemoryStream(stored), CompressionMode.Decompress);
        inflate.ReadExactly(data);
        // ReadExactly already fails if output ends early; this extra read rejects any trailing
        // output, so the inflated size must equal dataSize exactly.
        if (inflate.ReadByte() != -1) throw new InvalidDataException("Epic build manifest data is longer than its header says.");
        return data;
    }

    private static EpicBuildManifest ReadFileList(SpanReader reader)
    {
        reader.Skip(1)/*File-list version*/;
        // Each path takes at least its 4-byte length prefix, hence a minimum of 4 bytes per entry.
        var count = reader.Count(4);
        var paths = new string[count];
        for (var index = 0; index < count; index++) paths[index] = reader.FString();
        for (var index = 0; index < count; index++) reader.FString()/*Symlink target*/;

        var hashes = new string[count];
        for (var index = 0; index < count; index++) hashes[index] = Convert.ToHexString(reader.Bytes(20));
        reader.Skip(count)/*Executable-file flags*/;
        for (var index = 0; index < count; index++)
            for (var tag = reader.Count(4); tag > 0; tag--) reader.FString()/*App-portion name*/;

        // Paths compare case-insensitively; if two entries differ only in case, the later one
        // replaces the earlier.
        var files = new Dictionary<string, EpicBuildFile>(count, StringComparer.OrdinalIgnoreCase);
        for (var index = 0; index < count; index++)
        {
            // A chunk part takes at least 28 bytes: its 4-byte length, the 20 skipped bytes and
            // the 4-byte size that is summed into the file's size.
            var parts = reader.Count(28);
            long size = 0;
            for (var part = 0; part < parts; part++)
            {
                var chunk = reader.Section();
                chunk.Skip(20)/*Chunk identifier*/;
                size += chunk.UInt32();
            }
            files[paths[index]] = new EpicBuildFile(size, hashes[index]);
        }
        return new EpicBuildManifest(files);
    }

    private ref struct SpanReader(ReadOnlySpan<byte> data)
    {
        private readonly ReadOnlySpan<byte> _data = data;
        private int _offset = 0;

        public uint UInt32() => BinaryPrimitives.ReadUInt32LittleEndian(Bytes(4));

        /// <summary>
        /// The long parameter lets a computed negative or oversized length fail the range check
        /// instead of wrapping.
        /// </summary>
        public ReadOnlySpan<byte> Bytes(long length)
        {
            if (length < 0 || length > _data.Length - _offset) throw new InvalidDataException("Epic build manifest is truncated.");
            var value = _data.Slice(_offset, (int)length);
            _offset += (int)length;
            return value;
        }

        public void Skip(long length) => Bytes(length);

        public SpanReader Section()
        {
            // The stored length counts its own 4 bytes, so 28 gives a 24-byte body; a value below
            // 4 turns negative and Bytes rejects it.
            var length = UInt32() - 4L;
            return new SpanReader(Bytes(length));
        }

        public int Count(int minimumBytesEach)
        {
            var value = UInt32();
            // A count is rejected if it could not fit in the unread bytes even at the minimum size
            // each; with 100 bytes left and a minimum of 4, at most 25 pass.
            if (value > (uint)(_data.Length - _offset) / (uint)minimumBytesEach)
                throw new InvalidDataException("Epic build manifest count is out of range.");
            return (int)value;
        }

        public string FString()
        {
            var signed = (int)UInt32();
            if (signed == 0) return string.Empty;
            // A positive length counts Latin-1 bytes; a negative one counts UTF-16 little-endian
            // characters at 2 bytes each.
            var text = signed > 0 ? Encoding.Latin1.GetString(Bytes(signed)) : Encoding.Unicode.GetString(Bytes(-signed * 2L));
            // The last character is the terminator; a nonzero length always decodes to at least
            // one character, so this slice cannot fail.
            return text[..^1];
        }
    }
}
