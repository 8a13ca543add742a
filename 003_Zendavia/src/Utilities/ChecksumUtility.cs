/*
 * Computes MD5 checksums of files or streams as 32 lowercase hex characters and compares them with
 * expected values. The path overloads open the file and pass it on with stream reset turned off,
 * because that stream is disposed right after. A missing file or a null stream yields an empty
 * checksum, and an empty checksum never counts as valid.
 */
using System.Security.Cryptography;

namespace Zendavia.Utilities;

public static class ChecksumUtility
{
    public static async Task<string> CalculateChecksum(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return string.Empty;
        }

        await using var fileStream = File.OpenRead(filePath);
        return await CalculateChecksum(fileStream, false);
    }

    public static async Task<string> CalculateChecksum(Stream? fileStream,
                                                       bool tryResetStream = true)
    {
        if (fileStream == null)
        {
            return string.Empty;
        }

        return await GetMd5Checksum(fileStream, tryResetStream);
    }

    public static async Task<bool> ChecksumIsValid(string filePath, string expectedChecksum)
    {
        if (!File.Exists(filePath))
        {
            return false;
        }

        await using var fileStream = File.OpenRead(filePath);
        return await ChecksumIsValid(fileStream, expectedChecksum, false);
    }

    public static async Task<bool> ChecksumIsValid(Stream fileStream, string expectedChecksum,
                                                   bool tryResetStream = true)
    {
        string actualChecksum = await CalculateChecksum(fileStream, tryResetStream);

        string normalizedExpectedChecksum = NormalizeChecksumString(expectedChecksum);

        // The expected value is normalized the same way, so uppercase or dashed input still
        // matches. The empty check stops a null stream, which gives "", from matching an empty
        // expected string.
        return !string.IsNullOrEmpty(actualChecksum) && (actualChecksum == normalizedExpectedChecksum);
    }

    private static async Task<string> GetMd5Checksum(Stream fileStream, bool tryResetStream)
    {
        using var md5 = MD5.Create();
        // BitConverter returns dash-separated uppercase pairs such as "9E-10-7D", which
        // normalization turns into "9e107d".
        string checksum = BitConverter.ToString(await md5.ComputeHashAsync(fileStream));

        if (tryResetStream)
        {
            if (fileStream.CanSeek)
            {
                fileStream.Seek(0, SeekOrigin.Begin);
            }
        }

        return NormalizeChecksumString(checksum);
    }

    private static string NormalizeChecksumString(string checksum)
    {
        return checksum.Replace("-", string.Empty).ToLowerInvariant();
    }
}
