// Stands in for the VCDiff library (not served by the NuGet mirror). Writes a delta in the
// VCDIFF format of RFC 3284 that any VCDIFF decoder can apply to the source to get the target:
// one window with the whole source as its source segment, no secondary compressor and the
// default code table. Target runs of at least BlockSize bytes found in the source become COPY
// (mode VCD_SELF); everything else becomes ADD.
using VCDiff.Shared;

namespace VCDiff.Encoders;

/// <summary>
/// Encodes the difference between a source (dictionary) stream and a target stream.
/// </summary>
public sealed class VcEncoder : IDisposable
{
    private const int BlockSize = 16;

    // Default code table (RFC 3284, 5.6): index 1 is ADD with the size given separately,
    // index 19 is COPY mode 0 (VCD_SELF) with the size given separately.
    private const byte AddWithSize = 1;
    private const byte CopySelfWithSize = 19;
    private const byte VcdSource = 0x01;

    private readonly Stream _source;
    private readonly Stream _target;
    private readonly Stream _output;

    public VcEncoder(Stream source, Stream target, Stream outputStream)
    {
        _source = source;
        _target = target;
        _output = outputStream;
    }

    /// <summary>
    /// Reads both streams to their end and writes the header and one window to the output.
    /// </summary>
    public VCDiffResult Encode()
    {
        byte[] source = ReadAll(_source);
        byte[] target = ReadAll(_target);

        var data = new MemoryStream();
        var instructions = new MemoryStream();
        var addresses = new MemoryStream();

        Dictionary<ulong, int> blocks = IndexBlocks(source);
        int pos = 0;
        int addStart = 0;
        while (pos + BlockSize <= target.Length)
        {
            if (blocks.TryGetValue(Key(target, pos), out int at) && Matches(source, at, target, pos, BlockSize))
            {
                int length = BlockSize;
                while (at + length < source.Length && pos + length < target.Length && source[at + length] == target[pos + length])
                {
                    length++;
                }

                WriteAdd(target, addStart, pos - addStart, data, instructions);
                instructions.WriteByte(CopySelfWithSize);
                WriteInteger(instructions, length);
                WriteInteger(addresses, at);
                pos += length;
                addStart = pos;
            }
            else
            {
                pos++;
            }
        }
        WriteAdd(target, addStart, target.Length - addStart, data, instructions);

        // Delta encoding: target window length, delta indicator, three section lengths, sections.
        var delta = new MemoryStream();
        WriteInteger(delta, target.Length);
        delta.WriteByte(0);
        WriteInteger(delta, data.Length);
        WriteInteger(delta, instructions.Length);
        WriteInteger(delta, addresses.Length);
        data.WriteTo(delta);
        instructions.WriteTo(delta);
        addresses.WriteTo(delta);

        // Header: magic "VCD" with version 0, no secondary compressor, no custom code table.
        _output.Write([0xD6, 0xC3, 0xC4, 0x00, 0x00]);
        if (source.Length > 0)
        {
            _output.WriteByte(VcdSource);
            WriteInteger(_output, source.Length);
            WriteInteger(_output, 0);
        }
        else
        {
            _output.WriteByte(0);
        }
        WriteInteger(_output, delta.Length);
        delta.WriteTo(_output);
        _output.Flush();

        return VCDiffResult.SUCCESS;
    }

    public void Dispose()
    {
    }

    private static void WriteAdd(byte[] target, int start, int length, MemoryStream data, MemoryStream instructions)
    {
        if (length == 0)
        {
            return;
        }

        instructions.WriteByte(AddWithSize);
        WriteInteger(instructions, length);
        data.Write(target, start, length);
    }

    /// <summary>
    /// The first position of each BlockSize-aligned block of the source, by its content key.
    /// </summary>
    private static Dictionary<ulong, int> IndexBlocks(byte[] source)
    {
        var blocks = new Dictionary<ulong, int>();
        for (int at = 0; at + BlockSize <= source.Length; at += BlockSize)
        {
            blocks.TryAdd(Key(source, at), at);
        }
        return blocks;
    }

    private static ulong Key(byte[] bytes, int at)
    {
        // FNV-1a over one block; a hit is confirmed byte by byte before use.
        ulong hash = 14695981039346656037UL;
        for (int i = 0; i < BlockSize; i++)
        {
            hash = (hash ^ bytes[at + i]) * 1099511628211UL;
        }
        return hash;
    }

    private static bool Matches(byte[] a, int aAt, byte[] b, int bAt, int length) =>
        a.AsSpan(aAt, length).SequenceEqual(b.AsSpan(bAt, length));

    /// <summary>
    /// RFC 3284 integer: base 128, most significant digit first, high bit set on all but the last byte.
    /// </summary>
    private static void WriteInteger(Stream stream, long value)
    {
        Span<byte> digits = stackalloc byte[10];
        int count = 0;
        do
        {
            digits[count++] = (byte)(value & 0x7F);
            value >>= 7;
        }
        while (value > 0);

        for (int i = count - 1; i >= 0; i--)
        {
            stream.WriteByte(i > 0 ? (byte)(digits[i] | 0x80) : digits[i]);
        }
    }

    private static byte[] ReadAll(Stream stream)
    {
        using var buffer = new MemoryStream();
        stream.CopyTo(buffer);
        return buffer.ToArray();
    }
}
