/*
 * Names one module of a file alongside its numeric fingerprint.
 */
namespace Zendavia.Shared.Dtos.Curseforge;

public class CurseforgeFileModuleDto
{
    public string? Name { get; set; }
    public long Fingerprint { get; set; }
}
