using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Windowing;

/// <summary>
/// Keeps one <see cref="WindowSnapshot"/> per window identifier and kind, as a JSON file in the
/// app data folder, so a reopened window returns to where it was.
/// </summary>
public static class WindowPreferenceStore
{
    private static readonly Lock _lock = new();

    private static string FolderPath => Path.Combine(FileSystem.AppDataDirectory, "windows");

    private static string FilePath(long identifier, string windowType)
        => Path.Combine(FolderPath, $"{windowType}_{identifier}.json");

    /// <summary>
    /// False when nothing was saved for this window, or the saved file cannot be read.
    /// </summary>
    public static bool TryLoad(long identifier, ZendaviaWindowType windowType, out WindowSnapshot? snapshot)
    {
        snapshot = null;
        var path = FilePath(identifier, windowType.ToString());
        try
        {
            lock (_lock)
            {
                if (!File.Exists(path))
                    return false;

                snapshot = JsonSerializer.Deserialize<WindowSnapshot>(File.ReadAllText(path));
            }
        }
        catch (Exception exception) when (exception is IOException or JsonException or UnauthorizedAccessException)
        {
            return false;
        }

        return snapshot is not null;
    }

    /// <summary>
    /// Replaces what was saved for the snapshot's identifier and kind; a failed write is logged.
    /// </summary>
    public static void Save(WindowSnapshot snapshot)
    {
        try
        {
            lock (_lock)
            {
                Directory.CreateDirectory(FolderPath);
                File.WriteAllText(FilePath(snapshot.Identifier, snapshot.WindowType), JsonSerializer.Serialize(snapshot));
            }
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            IPlatformApplication.Current?.Services.GetService<ILoggerFactory>()?.CreateLogger(nameof(WindowPreferenceStore))
                .LogWarning(exception, "Window snapshot could not be saved");
        }
    }
}
