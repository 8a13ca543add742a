/*
 * Describes a product build (version, executable path, URL and raw and compressed byte sizes) with
 * readable size strings, plus a request listing build ids.
 */
using Zendavia.Shared.Constants;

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
    /// Both display strings are computed on each read, so they always match the current byte
    /// counts.
    /// </summary>
    public string SizeDisplay => FormatSize(SizeInBytes);
    public string CompressedSizeDisplay => FormatSize(CompressedSizeInBytes);

    /// <summary>
    /// Divides by the chosen unit as a double and formats with 0.##, giving at most two decimals
    /// and no trailing zeros; a value of exactly 1.5 times ONE_MB prints as "1.5 MB", and exactly
    /// twice it as "2 MB".
    /// </summary>
    private static string FormatSize(long bytes)
    {
        // Checks run largest unit first so the first match picks the unit.
        if (bytes >= FileSizes.ONE_GB)
            return $"{(double)bytes / FileSizes.ONE_GB:0.##} GB";
        if (bytes >= FileSizes.ONE_MB)
            return $"{(double)bytes / FileSizes.ONE_MB:0.##} MB";
        if (bytes >= FileSizes.ONE_KB)
            return $"{(double)bytes / FileSizes.ONE_KB:0.##} KB";
        // Anything below ONE_KB, including zero and negative counts, is shown as whole bytes, such
        // as "0 B".
        return $"{bytes} B";
    }
}

/// <summary>
/// Request listing product build ids; the list starts empty.
/// </summary>
public class AccountProductBuildsRequestDto
{
    public List<long> ProductBuildIds { get; set; } = new();
}
