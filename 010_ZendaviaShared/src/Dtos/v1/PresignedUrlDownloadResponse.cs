/*
 * Returns a file reference with its presigned URL, which is held in the property named UploadUrl.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PresignedUrlDownloadResponse
{
    public required string File { get; set; }
    
    public required string UploadUrl { get; set; }
}
