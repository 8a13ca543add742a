namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// A file's bytes with its content type and, optionally, its name, ready to send as a multipart part.
/// </summary>
public class FileUpload
{
    public byte[] File { get; set; } = [];

    public string? Type { get; set; }

    public string? FileName { get; set; }
}
