namespace Zendavia.Shared.BuildingBlocks.Files;

/// <summary>
/// Represents a file signature defined by a byte pattern and a starting offset,
/// used to identify file types or formats by comparing leading bytes or
/// specific segments within a file stream.
/// </summary>
/// <param name="Bytes">The sequence of bytes that make up the file signature.</param>
/// <param name="Offset">The position within the file data where the signature begins.</param>
public sealed record FileSignature(byte[] Bytes, int Offset = 0);
