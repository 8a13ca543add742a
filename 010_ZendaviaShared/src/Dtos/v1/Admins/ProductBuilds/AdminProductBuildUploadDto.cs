/*
 * Upload target for a product build: a URL, a content type, and the raw and compressed sizes in
 * bytes.
 */
namespace Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;

public class AdminProductBuildUploadDto
{
    public required string Url { get; set; }

    public required string ContentType { get; set; }

    public long SizeInBytes { get; set; }

    public long CompressedSizeInBytes { get; set; }
}
