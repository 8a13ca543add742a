/*
 * Options for CompressToArchive; the shared Default leaves ArchiveType at its default value.
 */
namespace Zendavia.Shared.Services;

public class CompressToArchiveOptions : IArchiveOptions
{
    public static CompressToArchiveOptions Default { get; } = new();
    public Enums.ArchiveType ArchiveType { get; init; }
}
