/*
 * Options for DecompressArchive. Default is one shared instance, so adding to its
 * AdditionalOutDirs list affects every caller that uses it.
 */
namespace Zendavia.Shared.Services;

public class DecompressArchiveOptions : IArchiveOptions
{
    public static DecompressArchiveOptions Default { get; } = new();
    public Enums.ArchiveType ArchiveType { get; init; }
    public bool Overwrite { get; init; }
    public List<string> AdditionalOutDirs { get; init; } = [];
}
