/*
 * Holds a file hash value paired with an integer code for its algorithm.
 */
namespace Zendavia.Shared.Dtos.Curseforge;

public class CurseforgeFileHashDto
{
    public string? Value { get; set; }
    public int Algo { get; set; }
}
