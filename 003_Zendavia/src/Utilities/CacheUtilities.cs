/*
 * Resolves paths under the user's local application-data folder for a general cache and two
 * image-cache folders, and creates each folder whenever its path is requested. The Exists
 * overloads check for a file by name. The Uri overloads first derive that name from the URL and
 * hand it back through the out parameter, so the caller can reuse it to build the file's path.
 */
namespace Zendavia.Utilities;

public static class CacheUtilities
{
    private static readonly string defaultCacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zendavia\\LocalCache");

    public static string CacheLocation()
    {
        if (!Directory.Exists(defaultCacheLocation))
        {
            Directory.CreateDirectory(defaultCacheLocation);
        }

        return defaultCacheLocation;
    }

    private static readonly string defaultImageCacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zendavia\\LocalCache\\ImageCache");

    /// <summary>
    /// The returned file path need not exist; only its folder is created here.
    /// </summary>
    public static string ImageCacheLocation(string value)
    {
        if (!Directory.Exists(defaultImageCacheLocation))
        {
            Directory.CreateDirectory(defaultImageCacheLocation);
        }

        return Path.Combine(defaultImageCacheLocation, value);
    }

    public static bool ImageCacheExists(string value) => File.Exists(ImageCacheLocation(value));

    public static bool ImageCacheExists(Uri presignedUrl, out string value)
    {
        value = presignedUrl.LocalPath[(presignedUrl.LocalPath.LastIndexOf('/') + 1)..];
        return ImageCacheExists(value);
    }

    private static readonly string defaultImageCacheTempLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zendavia\\LocalCache\\ImageCacheTemp");

    public static string ImageCacheTempLocation(string value)
    {
        if (!Directory.Exists(defaultImageCacheTempLocation))
        {
            Directory.CreateDirectory(defaultImageCacheTempLocation);
        }

        return Path.Combine(defaultImageCacheTempLocation, value);
    }

    public static bool ImageCacheTempExists(string value) => File.Exists(ImageCacheTempLocation(value));

    public static bool ImageCacheTempExists(Uri presignedUrl, out string value)
    {
        value = presignedUrl.LocalPath[(presignedUrl.LocalPath.LastIndexOf('/') + 1)..];
        return ImageCacheTempExists(value);
    }
}
