/*
 * Downloads a .tar.gz package over HTTP and saves it to disk. It then decompresses the package to
 * package.tar inside the output directory and extracts each file entry of that tar into the same
 * directory. A non-success HTTP status logs an error and returns early. Errors during
 * decompression or extraction are logged and not rethrown, so the returned task completes normally
 * in those cases.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using SharpCompress.Archives;

namespace Zendavia.Shared.Utilities;

public static class TarGzUtilities
{
    public static async Task DownloadAndExtractTarGzAsync(string packageUrl, string downloadFilePath, string outputDirectory, ILogger logger)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(downloadFilePath)!);

        using var httpClient = new HttpClient();
        // ResponseHeadersRead lets the body be streamed into the file instead of being buffered in
        // memory first.
        using var response = await httpClient.GetAsync(packageUrl, HttpCompletionOption.ResponseHeadersRead);

        if (!response.IsSuccessStatusCode)
        {
            logger.LogError("Package Download Failed!");
            return;
        }
        await using var contentStream = await response.Content.ReadAsStreamAsync();

        await using var fileStream = new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
        await contentStream.CopyToAsync(fileStream);

        // Disposing both streams here flushes and closes the downloaded file before decompression
        // opens it for reading.
        await fileStream.DisposeAsync();
        await contentStream.DisposeAsync();
        logger.LogInformation("Package Download Complete");

        var tarFilePath = Path.Combine(outputDirectory, "package.tar");

        Directory.CreateDirectory(outputDirectory);
        // DecompressGzipAsync logs instead of throwing, so extraction still runs after a failed
        // decompression and its own catch reports any resulting error.
        await DecompressGzipAsync(downloadFilePath, tarFilePath, logger);

        try
        {
            Directory.CreateDirectory(outputDirectory);

            var basePath = Path.GetFullPath(outputDirectory);
            // The trailing separator makes the prefix check exact: with base /out, the path
            // /out2/x starts with "/out" but not with "/out/".
            var basePathWithSeparator = Path.EndsInDirectorySeparator(basePath) ? basePath : basePath + Path.DirectorySeparatorChar;

            using var stream = File.OpenRead(tarFilePath);
            using var archive = ArchiveFactory.OpenArchive(stream);

            foreach (var entry in archive.Entries)
            {
                if (entry.IsDirectory || entry.Key == null)
                {
                    continue;
                }

                var outputPath = Path.GetFullPath(Path.Combine(basePath, entry.Key));
                // Entries whose resolved path leaves the base directory, for example a key of
                // ../x, are skipped with a warning and not written.
                if (!outputPath.StartsWith(basePathWithSeparator, StringComparison.Ordinal))
                {
                    logger.LogWarning("Skipping archive entry outside the output directory: {EntryKey}", entry.Key);
                    continue;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(outputPath)!);

                entry.WriteToFile(outputPath, new SharpCompress.Common.ExtractionOptions { Overwrite = true });
            }

            logger.LogInformation("Extraction complete.");
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error extracting .tar.gz file: {FilePath}", downloadFilePath);
        }
    }

    public static async Task DecompressGzipAsync(string gzipPath, string tarFilePath, ILogger logger)
    {
        logger.LogInformation("Decompressing {GzipPath} to {TarPath}", gzipPath, tarFilePath);
        try
        {
            await using var gzFileStream = File.OpenRead(gzipPath);
            await using var tarFileStream = File.Create(tarFilePath);
            await using var gZipStream = new System.IO.Compression.GZipStream(gzFileStream, System.IO.Compression.CompressionMode.Decompress);
            await gZipStream.CopyToAsync(tarFileStream);
            logger.LogInformation("Decompression complete.");
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Failed to decompress .tar.gz file: {FilePath}", gzipPath);
        }
    }
}
