using Zendavia.Shared.BuildingBlocks.Files;

namespace Zendavia.Tests.Libraries;

public class FileSignatureTests
{
    // A file is of a type when any of the type's signatures sits at its offset.
    private static FileTypeDescriptor? Detect(byte[] head) =>
        KnownFileTypes.All.FirstOrDefault(type => type.Signatures.Any(s =>
            head.Length >= s.Offset + s.Bytes.Length && head.AsSpan(s.Offset, s.Bytes.Length).SequenceEqual(s.Bytes)));

    [Fact]
    public void Png_and_jpeg_are_known_by_their_leading_bytes()
    {
        Assert.Same(KnownFileTypes.Png, Detect([0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0]));
        Assert.Same(KnownFileTypes.Jpeg, Detect([0xFF, 0xD8, 0xFF, 0xEE, 0, 0]));
        Assert.Null(Detect([0xFF, 0xD8, 0xFF, 0x00, 0, 0]));
    }

    [Fact]
    public void Webp_is_known_by_its_marker_at_offset_8()
    {
        byte[] riffWebp = [.. "RIFF"u8, 0x24, 0, 0, 0, .. "WEBPVP8 "u8];
        byte[] markerAtStart = [.. "WEBP"u8, 0, 0, 0, 0, 0, 0, 0, 0];

        Assert.Same(KnownFileTypes.Webp, Detect(riffWebp));
        Assert.Equal("image/webp", Detect(riffWebp)!.MimeType);
        Assert.Null(Detect(markerAtStart));
    }
}
