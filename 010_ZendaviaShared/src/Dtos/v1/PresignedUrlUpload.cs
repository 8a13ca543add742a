/*
 * Requests a presigned upload URL; the type is required and the file name is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1;

public class PresignedUrlUpload
{
    public string? FileName { get; set; }

    [Required]
    public required string Type { get; set; }
}
