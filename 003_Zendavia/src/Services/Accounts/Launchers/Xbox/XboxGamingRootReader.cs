using System.Buffers.Binary;
using System.Text;

namespace Zendavia.Services.Accounts.Launchers.Xbox;

// A .GamingRoot file lists the folders Gaming Services registers as game folders,
// one null-terminated UTF-16LE path per entry, behind a four-byte signature and a folder count.
public static class XboxGamingRootReader
{
    private const uint _magic = 0x58424752; // "RGBX"
    // More folders than this means a damaged file.
    private const int _maxFolders = 64;
    private const int _maxFileSize = 64 * 1024;

    public static IReadOnlyList<string> Read(Stream stream)
    {
        // One byte past the limit is read so a file of exactly the limit is accepted while
        // anything longer is detected.
        var data = new byte[_maxFileSize + 1];
        var read = stream.ReadAtLeast(data, data.Length, throwOnEndOfStream: false);
        if (read > _maxFileSize) throw new InvalidDataException(".GamingRoot file is too large.");

        var file = data.AsSpan(0, read);
        if (file.Length < 8 || BinaryPrimitives.ReadUInt32LittleEndian(file) != _magic)
            throw new InvalidDataException("Not a .GamingRoot file.");

        // The count is unsigned, so a negative-looking value cannot pass the range check.
        var count = BinaryPrimitives.ReadUInt32LittleEndian(file[4..]);
        if (count > _maxFolders) throw new InvalidDataException(".GamingRoot folder count is out of range.");

        var folders = new List<string>((int)count);
        var text = file[8..];
        for (var folder = 0; folder < count; folder++)
        {
            var length = FindTerminator(text);
            if (length < 0) throw new InvalidDataException(".GamingRoot file is truncated.");
            folders.Add(Encoding.Unicode.GetString(text[..length]));
            // Skips the path and its two-byte terminator; on the last entry this can leave an
            // empty span.
            text = text[(length + 2)..];
        }
        return folders;
    }

    // A path is UTF-16, so its length is found by the two zero bytes that end it.
    private static int FindTerminator(ReadOnlySpan<byte> text)
    {
        // Steps two bytes at a time so a zero high byte of one character and a zero low byte of
        // the next are never mistaken for a terminator.
        for (var index = 0; index + 1 < text.Length; index += 2)
        {
            if (text[index] == 0 && text[index + 1] == 0) return index;
        }
        return -1;
    }
}
