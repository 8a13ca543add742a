/*
 * Lists supported file types with their magic-byte signatures, grouped into Images and All for
 * lookup.
 */
namespace Zendavia.Shared.BuildingBlocks.Files;

public static class KnownFileTypes
{
    /// <summary>
    /// Any of these four signatures identifies a JPEG; they share their first three bytes and
    /// differ only in the fourth.
    /// </summary>
    public static readonly FileTypeDescriptor Jpeg = new(
        ".jpg",
        "image/jpeg",
        [
            new FileSignature([0xFF, 0xD8, 0xFF, 0xDB]),
            new FileSignature([0xFF, 0xD8, 0xFF, 0xE0]),
            new FileSignature([0xFF, 0xD8, 0xFF, 0xE1]),
            new FileSignature([0xFF, 0xD8, 0xFF, 0xEE]), // APP14 / Adobe
        ]);

    public static readonly FileTypeDescriptor Png = new(
        ".png",
        "image/png",
        [new FileSignature([0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A])]);

    /// <summary>
    /// Offset 8 means the match is against bytes 8 to 11, skipping the leading bytes.
    /// </summary>
    public static readonly FileTypeDescriptor Webp = new(
        ".webp",
        "image/webp",
        [new FileSignature([0x57, 0x45, 0x42, 0x50], Offset: 8)]);

    public static IReadOnlyList<FileTypeDescriptor> Images { get; } = [Jpeg, Png, Webp];

    /// <summary>
    /// All copies Images into a new list instance.
    /// </summary>
    public static IReadOnlyList<FileTypeDescriptor> All { get; } = [.. Images];
}
