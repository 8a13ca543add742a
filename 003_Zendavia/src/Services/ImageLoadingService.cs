/*
 * Turns a stored image value into a MAUI ImageSource. It tries the image cache, then the temporary
 * cache, then the value as a file path, and otherwise falls back to a bundled placeholder.
 */
using Microsoft.Maui.Controls;
using System;
using System.IO;
using Zendavia.Utilities;

namespace Zendavia.Services;

public static class ImageLoadingService
{
    public static ImageSource LoadImageSource(string? value)
    {
        try
        {
            // A null or empty value, or any exception during the lookups, ends at the placeholder.
            if (!string.IsNullOrEmpty(value))
            {
                if (CacheUtilities.ImageCacheExists(value))
                    return ImageSource.FromFile(CacheUtilities.ImageCacheLocation(value));

                if (CacheUtilities.ImageCacheTempExists(value))
                    return ImageSource.FromFile(CacheUtilities.ImageCacheTempLocation(value));

                if (File.Exists(value))
                    return ImageSource.FromFile(value);
            }
        }
        catch
        {
            // Always return a usable source when image recovery fails.
        }

        return ImageSource.FromFile("placeholder_game_cover.png");
    }

    public static bool ImageValidation(string? value)
    {
        // Returns true only for a non-empty value that contains neither http: nor https: and whose
        // two computed cache locations do not contain the listed cache folder text.
        return !string.IsNullOrEmpty(value) &&
               !value.Contains("https:") &&
               !value.Contains("http:") &&
               !CacheUtilities.ImageCacheLocation(value).Contains(@"Zendavia\LocalCache\ImageCache") &&
               !CacheUtilities.ImageCacheTempLocation(value).Contains(@"Zendavia\LocalCache\ImageCacheTemp");
    }
}
