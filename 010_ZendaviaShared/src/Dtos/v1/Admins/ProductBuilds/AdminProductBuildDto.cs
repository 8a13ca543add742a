namespace Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;

/// <summary>
/// GameBuildFileId stays null until a file is attached.
/// </summary>
public class AdminProductBuildDto : TrackedDtoBase
{
    public long ProductId { get; set; }

    public long? GameBuildFileId { get; set; }

    public required string Version { get; set; }

    public bool IsValid { get; set; }

    /// <summary>
    /// The name of the executable within the overall build package.
    /// </summary>
    public required string ExecutablePath { get; set; }

    public long SizeInBytes { get; set; }

    public long CompressedSizeInBytes { get; set; }
}
