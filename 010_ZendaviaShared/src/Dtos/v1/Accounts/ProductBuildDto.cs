namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountProductBuildDto : DtoBase
{
    public long ProductId { get; set; }
    public required string Version { get; set; }
    public required string ExecutablePath { get; set; }
    public required string Url { get; set; }
    public long SizeInBytes { get; set; }
    public long CompressedSizeInBytes { get; set; }

    /// <summary>
    /// Sizes use binary units, so 1536 bytes shows as "1.5 KB" and 1073741824 shows as "1 GB"; the
    /// format keeps at most two decimals.
    /// </summary>
    public string SizeDisplay => FormatSize(SizeInBytes);
    public string CompressedSizeDisplay => FormatSize(CompressedSizeInBytes);

    private static string FormatSize(long bytes)
    {
        // The long literal keeps the threshold from overflowing int; checks run largest unit first
        // so the first match picks the unit.
        if (bytes >= 1024L * 1024 * 1024)
            return $"{(double)bytes / (1024 * 1024 * 1024):0.##} GB";
        if (bytes >= 1024L * 1024)
            return $"{(double)bytes / (1024 * 1024):0.##} MB";
        if (bytes >= 1024)
            return $"{(double)bytes / 1024:0.##} KB";
        // Anything under 1024, including zero and negative sizes, falls through to plain bytes.
        return $"{bytes} B";
    }
}

public class AccountProductBuildsRequestDto
{
    /// <summary>
    /// Starts empty, so a request with no ids sends an empty list.
    /// </summary>
    public List<long> ProductBuildIds { get; set; } = new();
}
