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

    /// <summary>
    /// Writes every file under the directory into a new archive, paths relative to the directory.
    /// </summary>
    public static Task ZipDirectoryAsync(string directoryPath, string zipFilePath, CancellationToken cancellationToken = default) =>
        ZipFile.CreateFromDirectoryAsync(directoryPath, zipFilePath, CompressionLevel.Optimal, includeBaseDirectory: false, cancellationToken);
}
