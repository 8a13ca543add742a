/*
 * Produces tinted PNG copies of packaged images and caches them on disk in a StaticImages folder
 * under the app cache. Each request builds a file name from the resource name and the tint colour.
 * If that file exists, it is returned; otherwise the 200-percent asset is decoded, shrunk to fit
 * 256 by 256 if it is larger, recoloured and written there. Constructing the store deletes cached
 * PNGs created more than thirty minutes earlier.
 */
using SkiaSharp;
using SkiaSharp.Views.Maui;

namespace Zendavia.Stores;

public class StaticImageStore : IStaticImageStore
{
    /// <summary>
    /// The same folder that GetCachedImagePath builds; Cleanup scans it and
    /// IsAlreadyCachedTintedImagePath matches against it.
    /// </summary>
    private readonly string _cacheDirectory;
    
    // Upper bounds for a tinted image; larger sources are downscaled first.
    private const int MaxTintWidth = 256;
    private const int MaxTintHeight = 256;

    public StaticImageStore()
    {
        _cacheDirectory = Path.Combine(FileSystem.CacheDirectory, "StaticImages");
        // Runs once per construction and swallows per-file errors, so a locked or vanished file
        // does not stop the store from being created.
        Cleanup(TimeSpan.FromMinutes(30));
    }

    /// <summary>
    /// Treats a path as already tinted when its file name contains the tint's hex text and the full
    /// path contains the cache folder, so a cached output can be recognised and not tinted a second
    /// time.
    /// </summary>
    public bool IsAlreadyCachedTintedImagePath(string path, Color tintColor)
    {
        var fileName = Path.GetFileName(path);
        
        return fileName.Contains(tintColor.ToArgbHex(false)) && path.Contains(_cacheDirectory);
    }

    public async Task<string> GetTintedImagePathAsync(string resourcePath, Color tintColor)
    {
        try
        {
            // Get unique based on resourcepath and color
            var outputPath = GetCachedImagePath(resourcePath, tintColor);

            // An existing file of that name is reused without checking its age or contents; only
            // Cleanup expires it.
            if (File.Exists(outputPath))
            {
                return outputPath;
            }

            await CacheTintedImageAsync(outputPath, resourcePath, tintColor);

            return outputPath;

        }
        catch (Exception)
        {
            throw;
        }
    }

    private string GetCachedImagePath(string resourcePath, Color tintColor)
    {
        // For "icons/play.png" the name becomes "play_" plus the colour's hex text without alpha
        // plus ".png"; the folder part of the resource path is dropped.
        var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(resourcePath);
        var tintHex = tintColor.ToArgbHex(false);
        var fileName = fileNameWithoutExtension + "_" + tintHex + ".png";
        
        return Path.Combine(FileSystem.CacheDirectory, "StaticImages", fileName);
    }

    private static async Task CacheTintedImageAsync(string outputPath, string resourcePath, Color tintColor)
    {
        var outputDir = Path.GetDirectoryName(outputPath)!;
        // Created on demand, because neither the constructor nor Cleanup creates the folder.
        if (!Directory.Exists(outputDir))
        {
            Directory.CreateDirectory(outputDir);
        }

        // The packaged asset is the 200-percent scale variant of the resource.
        var extensionIndex = resourcePath.LastIndexOf('.');
        // For example, "icons/play.png" becomes "icons/play.scale-200.png"; a path without a dot
        // makes LastIndexOf return -1 and Insert throw.
        var filePath = resourcePath.Insert(extensionIndex, ".scale-200");
        var imageStream = await FileSystem.OpenAppPackageFileAsync(filePath);

        // File.Create comes last in the chain, so a failed decode, downscale, tint or encode
        // leaves no file behind, and the next call tries again instead of reusing a broken entry.
        await using (imageStream)
        using (var sourceBitmap = SKBitmap.Decode(imageStream) ?? throw new InvalidOperationException($"Failed to decode image: {filePath}"))
        using (var scaled = DownscaleIfNeeded(sourceBitmap, resourcePath))
        using (var tintedBitmap = TintBitmapFast(scaled, tintColor.ToSKColor()))
        using (var image = SKImage.FromBitmap(tintedBitmap))
        using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
        using (var stream = File.Create(outputPath))
        {
            data.SaveTo(stream);
        }
    }

    private void Cleanup(TimeSpan olderThan)
    {
        if (!Directory.Exists(_cacheDirectory))
            return;

        // Age is measured from each file's creation time against local now; with the constructor's
        // thirty minutes, a file created 31 minutes earlier is deleted.
        var now = DateTime.Now;
        var files = Directory.EnumerateFiles(_cacheDirectory, "*.png");

        foreach (var file in files)
        {
            try
            {
                var lastModified = File.GetCreationTime(file);
                if (now - lastModified > olderThan)
                {
                    File.Delete(file);
                }
            }
            catch (Exception)
            {
                // Ignore failures during cleanup
            }
        }
    }

    // Shrinks anything larger than the tint bounds, keeping the aspect ratio.
    private static SKBitmap DownscaleIfNeeded(SKBitmap original, string resourcePath)
    {
        // An image already within both bounds is returned as the same instance, not copied.
        if (original.Width <= MaxTintWidth && original.Height <= MaxTintHeight)
            return original;

        // The smaller ratio keeps both sides within bounds: 1024x512 gives min(0.25, 0.5) = 0.25
        // and a 256x128 result.
        var scale = Math.Min((float)MaxTintWidth / original.Width,
            (float)MaxTintHeight / original.Height);
        // Math.Max stops a side from rounding to zero: 10000x10 scales by 0.0256, so the height
        // 0.256 rounds to 0 and is raised to 1.
        var width = Math.Max(1, (int)Math.Round(original.Width * scale));
        var height = Math.Max(1, (int)Math.Round(original.Height * scale));

        // The new bitmap keeps the source's colour and alpha type, so the tint step receives the
        // same pixel format.
        var scaled = new SKBitmap(width, height, original.ColorType, original.AlphaType);
        using (var canvas = new SKCanvas(scaled))
        using (var paint = new SKPaint { IsAntialias = true })
        {
            canvas.Clear(SKColors.Transparent);
            using var image = SKImage.FromBitmap(original);
            // Linear filtering, no mipmaps.
            canvas.DrawImage(image,
                new SKRect(0, 0, original.Width, original.Height),
                new SKRect(0, 0, width, height),
                new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None),
                paint);
            canvas.Flush();
        }

        return scaled;
    }

    private static SKBitmap TintBitmapFast(SKBitmap original, SKColor tint)
    {
        var tinted = new SKBitmap(original.Width, original.Height, original.ColorType, original.AlphaType);
        using var canvas = new SKCanvas(tinted);
        using var paint = new SKPaint
        {
            // SrcIn replaces each pixel's colour with the tint while keeping its
            // alpha, so the transparent parts stay transparent.
            ColorFilter = SKColorFilter.CreateBlendMode(tint, SKBlendMode.SrcIn),
            IsAntialias = true
        };

        canvas.Clear(SKColors.Transparent);
        // Drawing through the filtered paint onto a bitmap cleared to transparent leaves only the
        // tinted pixels in the result.
        canvas.DrawBitmap(original, new SKPoint(0, 0), paint);
        canvas.Flush();

        return tinted;
    }
}
