/*
 * Pairs an extension and MIME type with the byte signatures identifying it.
 */
namespace Zendavia.Shared.BuildingBlocks.Files;

public sealed record FileTypeDescriptor(
    string CanonicalExtension,
    string MimeType,
    IReadOnlyList<FileSignature> Signatures);
