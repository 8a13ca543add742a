/*
 * Serves URI images from a disk cache under the app's cache directory, downloading and storing
 * them when no fresh copy exists. GetImageSourceAsync turns the URI into a cache file name and
 * takes a per-name lock. The static age-based pruning takes the same lock. Under the lock it reads
 * the cached file if caching is on and the file is fresh enough. Otherwise it buffers the
 * downloaded stream in memory, writes it to the cache file and decodes it into a BitmapImage.
 * Cancellation yields null; other failures are logged and rethrown.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Zendavia.Utilities;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using ImageSource = Microsoft.UI.Xaml.Media.ImageSource;
using Windows.Storage.Streams;

namespace Zendavia.Services;

public partial class CachedUriImageSourceService : UriImageSourceService
{
    private readonly ILogger _logger;

    public CachedUriImageSourceService(ILogger<CachedUriImageSourceService> logger) : base(logger) => _logger = logger;

    public new ILogger Logger => _logger;

    /// <summary>
    /// Keyed by cache file name. Both the prune loop and GetImageSourceAsync lock on it, so a file
    /// is not deleted while the same name is being read or written.
    /// </summary>
    private static readonly KeyedLock<string> _keyedLock = new();
    private static readonly string _cacheDirectory = Path.Combine(Microsoft.Maui.Storage.FileSystem.CacheDirectory, "Images");
    /// <summary>
    /// Used only by pruning; reads are judged by each source's own CacheValidity instead.
    /// </summary>
    private static readonly TimeSpan _maxValidity = TimeSpan.FromDays(7);

    /// <summary>
    /// Runs on first use of the type; the returned task is not awaited, so pruning runs in the
    /// background and its errors are swallowed.
    /// </summary>
    static CachedUriImageSourceService() => PruneCacheBasedOnAge();

    public static Task PruneCacheBasedOnAge() => Task.Run(async () =>
    {
        try
        {
            Directory.CreateDirectory(_cacheDirectory);

            var now = DateTime.UtcNow;
            // Lazy query evaluated during the foreach; a file last written 8 days ago qualifies,
            // and one exactly 7 days old also does because the test is >=.
            var stalePaths = Directory.GetFiles(_cacheDirectory).Where(d => (now - File.GetLastWriteTimeUtc(d)) >= _maxValidity);

            foreach (var cachePath in stalePaths)
            {
                var filename = Path.GetFileName(cachePath);
                // Waits for any in-progress load or download of the same file before deleting it.
                using (await _keyedLock.LockAsync(filename))
                {
                    // A failed delete leaves the file in place and the loop moves on to the next
                    // one.
                    try { File.Delete(cachePath); }
                    catch { }
                }
            }
        }
        catch { }
    });

    /// <summary>
    /// Casts to IUriImageSource, so any other source type throws InvalidCastException here; the !
    /// hides that the inner overload can return null.
    /// </summary>
    public override Task<IImageSourceServiceResult<ImageSource>> GetImageSourceAsync(IImageSource imageSource, float scale = 1, CancellationToken cancellationToken = default) =>
        GetImageSourceAsync((IUriImageSource)imageSource, scale, cancellationToken)!;

    public new async Task<IImageSourceServiceResult<ImageSource>?> GetImageSourceAsync(IUriImageSource imageSource, float scale = 1, CancellationToken cancellationToken = default)
    {
        // Empty sources return null without touching the cache or the lock.
        if (imageSource.IsEmpty)
            return null;

        var filename = GetCacheFileNameFromUri(imageSource.Uri);
        var cachePath = Path.Combine(_cacheDirectory, filename);

        // The lock is held across both the cache read and the download. Concurrent requests for
        // one URI therefore run one at a time, and a later one can reuse the file the first wrote.
        using var _unusedDisposable = await _keyedLock.LockAsync(filename);

        try
        {
            // Freshness is inclusive: a file exactly CacheValidity old still counts as valid.
            if (imageSource.CachingEnabled && IsCacheValid(cachePath, imageSource.CacheValidity))
            {
                // Cancellation is rethrown so the outer catch turns it into null; any other read
                // failure logs a warning and falls through to a fresh download.
                try { return new ImageSourceServiceResult(await LoadCachedImageAsync(cachePath)); }
				catch(OperationCanceledException) { throw; }
                catch { LogCacheLoadFailure(_logger, filename, imageSource.Uri.OriginalString); }
            }

            // Also reached when caching is disabled; the download then skips writing the file.
            return new ImageSourceServiceResult(
                await DownloadAndCacheImageAsync(imageSource, cachePath, cancellationToken));
        }
        catch (OperationCanceledException) { return null; }
        catch (Exception ex)
        {
            LogImageLoadFailure(_logger, imageSource.Uri.OriginalString, ex);
            throw;
        }
    }

    /// <summary>
    /// Buffers the whole response in memory because the bytes are read twice, once into the cache
    /// file and once by the decoder.
    /// </summary>
    private static async Task<BitmapImage> DownloadAndCacheImageAsync(
        IUriImageSource imageSource, string cachePath, CancellationToken cancellationToken)
    {
        Stream? stream = null;
        MemoryStream? memoryStream = null;
        IRandomAccessStream? raStream = null;

        try
        {
            // Only sources that also implement IStreamImageSource can be fetched.
            if (imageSource is not IStreamImageSource streamImagesource)
                throw new InvalidOperationException("Unable to load URI as a stream.");

            stream = await streamImagesource.GetStreamAsync(cancellationToken);

            if (stream is null)
            {
                // A null stream after cancellation surfaces as OperationCanceledException, so the
                // caller returns null instead of logging an error.
                cancellationToken.ThrowIfCancellationRequested();
                
                throw new InvalidOperationException("Unable to load image stream.");
            }

            memoryStream = new MemoryStream();
            await stream.CopyToAsync(memoryStream, cancellationToken);
            memoryStream.Seek(0, SeekOrigin.Begin);

            if (imageSource.CachingEnabled)
            {
                try
                {
                    Directory.CreateDirectory(_cacheDirectory);
                    // File.Create truncates any stale file of the same name; if writing throws,
                    // the rewind still runs but the whole load fails.
                    using var fileStream = File.Create(cachePath);
                    await memoryStream.CopyToAsync(fileStream, cancellationToken);
                }
                finally { memoryStream.Seek(0, SeekOrigin.Begin); }
            }

            // The stream was rewound after the cache write, so the decoder reads from byte 0.
            raStream = memoryStream.AsRandomAccessStream();
            var img = new BitmapImage();
            await img.SetSourceAsync(raStream);
            return img;
        }
        finally
        {
            // Disposed in reverse order of creation, after the decoder has finished reading.
            raStream?.Dispose();
            memoryStream?.Dispose();
            stream?.Dispose();
        }
    }

    private static async Task<BitmapImage> LoadCachedImageAsync(string cachePath)
    {
        using var fileStream = File.OpenRead(cachePath);
        using var ras = fileStream.AsRandomAccessStream();
        var img = new BitmapImage();
        await img.SetSourceAsync(ras);
        return img;
    }

    /// <summary>
    /// The Crc64.ComputeHashString of the full original URI text plus the path's extension, so the
    /// query string changes the name but not the extension.
    /// </summary>
    private static string GetCacheFileNameFromUri(Uri imageUri) =>
        Crc64.ComputeHashString(imageUri.OriginalString) + Path.GetExtension(imageUri.AbsolutePath);

    private static bool IsCacheValid(string filePath, TimeSpan cacheValidity) =>
        File.Exists(filePath) && (DateTime.UtcNow - File.GetLastWriteTimeUtc(filePath)) <= cacheValidity;

    [LoggerMessage(Level = LogLevel.Warning, Message = "Failed to load cached image file '{FileName}' for URI '{ImageUri}'")]
    private static partial void LogCacheLoadFailure(ILogger logger, string fileName, string imageUri);

    [LoggerMessage(Level = LogLevel.Error, Message = "Failed to load image URI '{ImageUri}'")]
    private static partial void LogImageLoadFailure(ILogger logger, string imageUri, Exception ex);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Failed to delete stale cached image at path '{CachePath}'")]
    private static partial void LogCachePruneFailure(ILogger logger, string cachePath);
}
