namespace Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;

/// <summary>
/// Sizes are in bytes, as given by the sender.
/// </summary>
public class AdminCreateProductBuildDto
{
    public long ProductId { get; set; }

    public required string Version { get; set; }

    /// <summary>
    /// The name of the executable within the overall build package.
    /// </summary>
    public required string ExecutablePath { get; set; }

    public long SizeInBytes { get; set; }

    public long CompressedSizeInBytes { get; set; }
}
