namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Answer to a multipart upload: the name under which the server stored the file.
/// </summary>
public class FileUploadResponseDto
{
    public string? FileName { get; set; }
}
