/*
 * Extracts and creates .tar.gz and .zip archives on disk. The two public methods validate their
 * input, resolve the format through GetActualArchiveType and hand off to one private worker per
 * format. Tar.gz work passes through a temporary .tar file that a finally block tries to delete.
 * Extraction runs every entry through TryGetPathInside so no file is written outside its target
 * directory.
 */
using System.IO.Compression;
using Zendavia.Shared.Enums;
using Microsoft.Extensions.Logging;
using SharpCompress.Archives;
using SharpCompress.Archives.GZip;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;
using SharpCompress.Writers;
using SharpCompress.Writers.Zip;
using ArchiveType = Zendavia.Shared.Enums.ArchiveType;

namespace Zendavia.Shared.Services;

public class ArchiveService : IArchiveService
{
    private readonly ILogger _logger;
    
    public ArchiveService(ILogger<ArchiveService> logger)
    {
        _logger = logger;
    }
    
    /// <summary>
    /// Guards run synchronously because this method is not async: a missing file or an unresolvable
    /// type throws at the call, not inside the returned task. The output directory and all
    /// additional directories are created up front, even if the archive holds no files.
    /// </summary>
    public Task DecompressArchive(string archivePath, string outDir, DecompressArchiveOptions? options = null)
    {
        if (!File.Exists(archivePath)) throw new FileNotFoundException($"Invalid file path '{archivePath}'");
        options ??= DecompressArchiveOptions.Default;
        var archType = GetActualArchiveType(archivePath, options);
    
        Directory.CreateDirectory(outDir);
        foreach (var additionalOutDir in options.AdditionalOutDirs)
        {
            Directory.CreateDirectory(additionalOutDir);
        }

        return archType switch
        {
            ArchiveType.TarGz => DecompressTarGzArchive(archivePath, outDir, options),
            ArchiveType.Zip => DecompressZipArchive(archivePath, outDir, options),
            _ => throw new InvalidOperationException($"An unknown error occurred while decompressing archive '{archivePath}'")
        };
    }

    /// <summary>
    /// Uses the same synchronous guards as DecompressArchive, but only inDir is checked.
    /// archivePath is created or overwritten by the worker, and its parent directory is not created
    /// here.
    /// </summary>
    public Task CompressToArchive(string archivePath, string inDir, CompressToArchiveOptions? options = null)
    {
        if (!Directory.Exists(inDir)) throw new DirectoryNotFoundException($"Invalid directory path '{inDir}'");
        options ??= CompressToArchiveOptions.Default;
        var archType = GetActualArchiveType(archivePath, options);

        return archType switch
        {
            ArchiveType.TarGz => CompressToTarGzArchive(archivePath, inDir, options),
            ArchiveType.Zip => CompressToZipArchive(archivePath, inDir, options),
            _ => throw new InvalidOperationException($"An unknown error occurred while compressing directory '{inDir}'")
        };
    }

    /// <summary>
    /// Gunzips the archive into a temporary .tar file, then opens that file as an archive and
    /// writes each file entry to outDir and to the additional directories.
    /// </summary>
    private async Task DecompressTarGzArchive(string archivePath, string outDir, DecompressArchiveOptions options)
    {
        var tempTarPath = Path.GetTempFileName();
        try
        {
            // The inner block closes all three streams before the tar is reopened, so the
            // temporary file is complete and no longer held open when it is read.
            await using (var readGzStream = File.OpenRead(archivePath))
            await using (var gzToTarStream = new GZipStream(readGzStream, CompressionMode.Decompress, true))
            await using (var createTarStream = File.Create(tempTarPath))
            {
                await gzToTarStream.CopyToAsync(createTarStream);
            }
            
            var readerOptions = new ReaderOptions { LeaveStreamOpen = true };
            var extractionOptions = new ExtractionOptions { Overwrite = options.Overwrite };
            
            await using var readTarStream = File.OpenRead(tempTarPath);
            using var archive = ArchiveFactory.OpenArchive(readTarStream, readerOptions);
            foreach (var entry in archive.Entries)
            {
                // Directory entries are skipped; folders come from the CreateDirectory call made
                // for each file.
                if (entry.IsDirectory || entry.Key == null) continue;
                // An entry whose key resolves outside outDir, such as "../x" or an absolute path,
                // is logged and skipped for every target.
                if (!TryGetPathInside(outDir, entry.Key, out var destFile))
                {
                    _logger.LogWarning("Skipping archive entry outside of the output directory: '{EntryKey}'", entry.Key);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(destFile)!);
                entry.WriteToFile(destFile, extractionOptions);

                // Each additional directory gets its own containment check; an entry that falls
                // outside one is skipped there without a log.
                foreach (var additionalOutDir in options.AdditionalOutDirs)
                {
                    if (TryGetPathInside(additionalOutDir, entry.Key, out var additionalDestFile))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(additionalDestFile)!);
                        entry.WriteToFile(additionalDestFile, extractionOptions);
                    }
                }
            }
        }
        finally
        {
            // A failed delete is only logged, so a cleanup error does not replace the outcome of
            // the extraction.
            try
            {
                File.Delete(tempTarPath);
            }
            catch (Exception e)
            {
                _logger.LogWarning(e,"Failed to delete temporary file '{TarPath}'", tempTarPath);   
            }
        }
    }

    /// <summary>
    /// Runs the same entry loop as the tar.gz path, reading straight from the archive file with no
    /// temporary copy.
    /// </summary>
    private async Task DecompressZipArchive(string archivePath, string outDir, DecompressArchiveOptions options)
    {
        var readerOptions = new ReaderOptions { LeaveStreamOpen = true };
        var extractionOptions = new ExtractionOptions { Overwrite = options.Overwrite };
            
        await using var readTarStream = File.OpenRead(archivePath);
        using var archive = ArchiveFactory.OpenArchive(readTarStream, readerOptions);
        foreach (var entry in archive.Entries)
        {
            if (entry.IsDirectory || entry.Key == null) continue;
            if (!TryGetPathInside(outDir, entry.Key, out var destFile))
            {
                _logger.LogWarning("Skipping archive entry outside of the output directory: '{EntryKey}'", entry.Key);
                continue;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(destFile)!);
            entry.WriteToFile(destFile, extractionOptions);

            foreach (var additionalOutDir in options.AdditionalOutDirs)
            {
                if (TryGetPathInside(additionalOutDir, entry.Key, out var additionalDestFile))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(additionalDestFile)!);
                    entry.WriteToFile(additionalDestFile, extractionOptions);
                }
            }
        }
    }

    /// <summary>
    /// Writes every file under inDir, recursively, into an uncompressed temporary tar, then gzips
    /// that tar into archivePath.
    /// </summary>
    private async Task CompressToTarGzArchive(string archivePath, string inDir, CompressToArchiveOptions options)
    {
        var tempTarPath = Path.GetTempFileName();
        try
        {
            // LeaveStreamOpen stops the writer from closing createTarStream; the await using block
            // closes it, and it must close before the tar is read back.
            var writerOptions = new WriterOptions(CompressionType.None) { LeaveStreamOpen = true };
            await using (var createTarStream = File.Create(tempTarPath))
            {
                using var writer = WriterFactory.OpenWriter(createTarStream, SharpCompress.Common.ArchiveType.Tar, writerOptions);
                writer.WriteAll(inDir, "*", SearchOption.AllDirectories);
            }

            await using var createGzStream = File.Create(archivePath);
            // Using declarations dispose in reverse order: readTarStream first, then the
            // GZipStream, which flushes its remaining output into createGzStream while that stream
            // is still open, then createGzStream.
            await using var tarToGzStream = new GZipStream(createGzStream, CompressionLevel.Optimal, true);
            await using var readTarStream = File.OpenRead(tempTarPath);
            await readTarStream.CopyToAsync(tarToGzStream);
        }
        finally
        {
            try
            {
                File.Delete(tempTarPath);
            }
            catch (Exception e)
            {
                _logger.LogWarning(e,"Failed to delete temporary file '{TarPath}'", tempTarPath);            
            }
        }
    }

    /// <summary>
    /// Adds every file under inDir matching "*.*", recursively, and saves the zip to a newly
    /// created archivePath with Deflate.
    /// </summary>
    private async Task CompressToZipArchive(string archivePath, string inDir, CompressToArchiveOptions options)
    {
        var writerOptions = new ZipWriterOptions(SharpCompress.Common.CompressionType.Deflate)
        {
            LeaveStreamOpen = true
        };
        
        await using var createStream = File.Create(archivePath);
        
        using var archive = SharpCompress.Archives.Zip.ZipArchive.CreateArchive();
        archive.AddAllFromDirectory(inDir, "*.*", SearchOption.AllDirectories);
        archive.SaveTo(createStream, writerOptions);
    }

    /// <summary>
    /// An explicit ArchiveType in the options wins over the file name; only Automatic looks at the
    /// lowercased suffix. Examples: "Backup.TAR.GZ" with Automatic gives TarGz, "x.tar.gz" with Zip
    /// gives Zip, and "data.tgz" with Automatic throws ArgumentException.
    /// </summary>
    private ArchiveType GetActualArchiveType(string archivePath, IArchiveOptions options)
    {
        var archiveFileNameLower = Path.GetFileName(archivePath)?.ToLowerInvariant();
        // A path ending in a separator, such as "out/", has an empty file name and is rejected
        // here.
        if (string.IsNullOrWhiteSpace(archiveFileNameLower))
            throw new FileNotFoundException($"Invalid archive path: '{archivePath}'");

        var archType = ArchiveType.Automatic; 
        var infer = options.ArchiveType == ArchiveType.Automatic;
        if (options.ArchiveType == ArchiveType.TarGz || infer && archiveFileNameLower.EndsWith(".tar.gz"))
        {
            archType = ArchiveType.TarGz;
        }
        else if (options.ArchiveType == ArchiveType.Zip || infer && archiveFileNameLower.EndsWith(".zip"))
        {
            archType = ArchiveType.Zip;
        }

        // Any other explicitly set enum value also ends up here, since neither branch matches it.
        if (archType == ArchiveType.Automatic)
            throw new ArgumentException($"Invalid archive type: '{archivePath}'");

        return archType;
    }

    /// <summary>
    /// Resolves relativePath against the full form of baseDirectory, using the current directory
    /// when it is empty, and succeeds only if the result starts with the base plus a separator.
    /// With base "/out": "a/b.txt" gives "/out/a/b.txt" and passes, and "../etc/x" gives "/etc/x"
    /// and fails. "../out2/x" gives "/out2/x", which the added separator keeps from matching. "."
    /// resolves to the base itself and fails.
    /// </summary>
    private static bool TryGetPathInside(string baseDirectory, string relativePath, out string fullPath)
    {
        var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
        fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
        var basePrefix = Path.EndsInDirectorySeparator(basePath) ? basePath : basePath + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(basePrefix, StringComparison.Ordinal);
    }
    
}
