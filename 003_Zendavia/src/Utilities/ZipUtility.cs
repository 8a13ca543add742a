using System.IO.Compression;

namespace Zendavia.Utilities;

public static class ZipUtility
{
    /// <summary>
    /// Extracts every entry of the archive under the directory, creating it when missing and
    /// replacing files already there.
    /// </summary>
    public static async Task UnzipToDirectoryAsync(string zipFilePath, string directoryPath, CancellationToken cancellationToken = default)
    {
        Directory.CreateDirectory(directoryPath);
        await ZipFile.ExtractToDirectoryAsync(zipFilePath, directoryPath, overwriteFiles: true, cancellationToken);
    }
}
