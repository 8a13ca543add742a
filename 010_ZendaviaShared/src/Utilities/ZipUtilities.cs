/*
 * Holds two zip helpers built on System.IO.Compression. One packs a JSON payload into a
 * single-entry zip held in memory. The other downloads a zip over HTTP to a file and extracts only
 * its .json entries into a directory, checking each entry's path for containment the way
 * ArchiveService does.
 */
using System.IO.Compression;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Zendavia.Shared.Utilities;

public static class ZipUtilities
{
    /// <summary>
    ///     Compresses a json string to a zip file.
    /// </summary>
    public static byte[] CompressJsonToZip(string json) => CompressJsonToZip(Encoding.UTF8.GetBytes(json));

    /// <param name="jsonBytes">Json bytes to compress.</param>
    /// <param name="fileName">Uncompressed file name. Defaults to "patch.json".</param>
    public static byte[] CompressJsonToZip(byte[] jsonBytes, string fileName = "patch.json")
    {
        // leaveOpen keeps zipStream usable after the archive is disposed. The archive must be
        // disposed first, which writes the zip's closing records, before ToArray is read.
        using var zipStream = new MemoryStream();
        using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
        using (var entryStream = archive.CreateEntry(fileName).Open())
        {
            entryStream.Write(jsonBytes);
        }
        return zipStream.ToArray();
    }

    /// <summary>
    /// Errors during the request propagate to the caller. A non-success status is only logged, and
    /// extraction errors are caught and logged, so the task can finish normally with nothing
    /// extracted.
    /// </summary>
    public static async Task DownloadAndExtractZipAsync(string packageUrl, string downloadFilePath,
        string outputDirectory, ILogger logger)
    {
        var downloadDirectory = Path.GetDirectoryName(downloadFilePath);
        if (!string.IsNullOrEmpty(downloadDirectory))
            Directory.CreateDirectory(downloadDirectory);

        // ResponseHeadersRead lets the body stream to disk instead of being buffered in memory
        // first.
        using var httpClient = new HttpClient();
        using var response = await httpClient.GetAsync(packageUrl, HttpCompletionOption.ResponseHeadersRead);

        if (!response.IsSuccessStatusCode)
        {
            logger.LogError("Package Download Failed!");
            return;
        }

        await using var contentStream = await response.Content.ReadAsStreamAsync();
        await using var fileStream =
            new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
        {
            await contentStream.CopyToAsync(fileStream);
            // The file must be closed before it is reopened for reading below, since it was opened
            // with FileShare.None.
            await fileStream.DisposeAsync();
            await contentStream.DisposeAsync();
            logger.LogInformation("Package Download Complete");

            try
            {
                using var zipFileStream = new FileStream(downloadFilePath, FileMode.Open, FileAccess.Read);
                using var zipArchive = new ZipArchive(zipFileStream, ZipArchiveMode.Read);

                // An empty outputDirectory skips creation, and entries then resolve against the
                // current directory.
                if (!string.IsNullOrEmpty(outputDirectory))
                    Directory.CreateDirectory(outputDirectory);
                logger.LogInformation("DIRECTORY CREATED");

                foreach (var entry in zipArchive.Entries)
                {
                    // Entries are checked before the extension filter, so an outside entry is
                    // logged even if it is not JSON.
                    if (!TryGetPathInside(outputDirectory, entry.FullName, out var outputFilePath))
                    {
                        logger.LogWarning("Skipping zip entry outside of the output directory: {EntryName}", entry.FullName);
                        continue;
                    }
                    // Only entries ending in .json, in any case, are written, replacing existing
                    // files. Folder entries have no extension and are skipped, and the downloaded
                    // zip stays on disk.
                    if (Path.GetExtension(entry.FullName).Equals(".json", StringComparison.OrdinalIgnoreCase))
                    {
                        await using var entryStream = entry.Open();
                        Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath)!);
                        await using var jsonFileStream = new FileStream(outputFilePath, FileMode.Create);
                        await entryStream.CopyToAsync(jsonFileStream);
                    }
                }

                logger.LogInformation("DIRECTORY COPIED");
            }
            catch (Exception e)
            {
                logger.LogError(e, "Error while extracting zip file: {ZipFilePath}", downloadFilePath);
            }
        }
    }

    /// <summary>
    /// Works like ArchiveService.TryGetPathInside: with base "/out", "a/x.json" passes and
    /// "../x.json" fails.
    /// </summary>
    private static bool TryGetPathInside(string baseDirectory, string relativePath, out string fullPath)
    {
        var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
        fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
        var basePrefix = Path.EndsInDirectorySeparator(basePath) ? basePath : basePath + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(basePrefix, StringComparison.Ordinal);
    }
}
