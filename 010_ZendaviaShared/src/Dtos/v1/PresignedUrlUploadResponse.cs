/*
 * Returns the file reference, presigned upload URL and content type, all of which are required.
 */
namespace Zendavia.Shared.Dtos.v1;

public class PresignedUrlUploadResponse
{
    public required string File { get; set; }
    
    public required string UploadUrl { get; set; }
    
    public required string ContentType { get; set; }
}
