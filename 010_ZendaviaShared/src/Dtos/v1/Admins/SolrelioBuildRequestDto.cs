/*
 * Adds a numeric Id to the presigned upload response it extends.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class SolrelioBuildRequestDto : PresignedUrlUploadResponse
{
    public long Id { get; set; }
}
