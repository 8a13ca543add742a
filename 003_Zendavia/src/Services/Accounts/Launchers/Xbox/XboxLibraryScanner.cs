/*
 * Builds a list of installed games from Gaming Services install folders. Every subfolder of each
 * install folder is a candidate game. Its Content folder's MicrosoftGame.config supplies the store
 * id and name, and an optional appxmanifest.xml supplies the app id. A GUID-named file in the game
 * folder is looked up in unfinishedInstalls to pick the install status. Folders or files that
 * cannot be listed, opened or parsed are logged as warnings and skipped instead of failing the
 * scan.
 */
using Zendavia.Shared.Enums;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.Xbox;

public sealed record XboxLibraryEntry(string StoreId, string Name, string? AppUserModelId, InstallStatus InstallStatus);

public sealed class XboxLibraryScanner(ILogger logger)
{
    private const string _contentFolder = "Content";
    private const string _configFile = "MicrosoftGame.config";
    private const string _manifestFile = "appxmanifest.xml";

    public IReadOnlyList<XboxLibraryEntry> Scan(
        IEnumerable<string> installFolders, IReadOnlyDictionary<Guid, byte[]> unfinishedInstalls)
    {
        var games = new Dictionary<string, XboxLibraryEntry>(StringComparer.OrdinalIgnoreCase);
        foreach (var gameFolder in installFolders.SelectMany(GameFolders))
        {
            // TryAdd keeps the first folder found for a store id, compared case-insensitively, and
            // drops later copies.
            if (ReadGame(gameFolder, unfinishedInstalls) is { } game) games.TryAdd(game.StoreId, game);
        }
        return [.. games.Values];
    }

    private XboxLibraryEntry? ReadGame(
        string gameFolder, IReadOnlyDictionary<Guid, byte[]> unfinishedInstalls)
    {
        var content = Path.Combine(gameFolder, _contentFolder);
        // Without a readable config, or when the config is an add-on, the folder is not listed as
        // a game; the manifest is optional.
        if (!TryRead(Path.Combine(content, _configFile), XboxGameConfigReader.ReadConfig, out var config)
            || config.IsAddOn) return null;

        var appId = TryRead(Path.Combine(content, _manifestFile), XboxGameConfigReader.ReadManifest,
            out var manifest) ? manifest.AppUserModelId : null;
        // Folders with no GUID-named file, or whose id is not tracked, count as Installed.
        var status = ContentId(gameFolder) is { } contentId
            && unfinishedInstalls.TryGetValue(contentId, out var tracking)
                ? TrackedStatus(tracking)
                : InstallStatus.Installed;
        return new XboxLibraryEntry(config.StoreId, config.Name, appId, status);
    }

    private InstallStatus TrackedStatus(byte[] tracking)
    {
        try
        {
            return XboxStreamingTrackingReader.Read(tracking);
        }
        catch (InvalidDataException exception)
        {
            logger.LogWarning(exception, "Skipped unreadable Gaming Services tracking data");
            // A tracked id still counts as unfinished even when its data cannot be decoded.
            return InstallStatus.Installing;
        }
    }

    /// <summary>
    /// Only file names in the hyphenated 36-character form match, and the first such file is used.
    /// </summary>
    private Guid? ContentId(string gameFolder)
        => List(() => Directory.EnumerateFiles(gameFolder))
            .Select(Path.GetFileName)
            .Select(name => Guid.TryParseExact(name, "D", out var id) ? id : (Guid?)null)
            .FirstOrDefault(id => id is not null);

    private IEnumerable<string> GameFolders(string installFolder) =>
        Directory.Exists(installFolder) ? List(() => Directory.EnumerateDirectories(installFolder)) : [];

    private List<string> List(Func<IEnumerable<string>> list)
    {
        try
        {
            // Materializing inside the try also catches errors that lazy enumeration raises during
            // iteration.
            return [.. list()];
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            logger.LogWarning(exception, "Skipped unlistable Xbox games folder");
            return [];
        }
    }

    private bool TryRead<T>(string file, Func<Stream, T> read, out T result)
    {
        result = default!;
        var path = FindFile(file);
        if (path is null) return false;
        try
        {
            // ReadWrite sharing lets the file open while another process holds it for writing.
            using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            result = read(stream);
            return true;
        }
        catch (Exception exception) when (exception is InvalidDataException or IOException or UnauthorizedAccessException)
        {
            logger.LogWarning(exception, "Skipped unreadable Xbox file {FileName}", Path.GetFileName(path));
            return false;
        }
    }

    // Falls back to a case-insensitive match in the same folder when the exact name is not found.
    private string? FindFile(string path)
    {
        if (File.Exists(path)) return path;
        var (folder, name) = (Path.GetDirectoryName(path)!, Path.GetFileName(path));
        return Directory.Exists(folder)
            ? List(() => Directory.EnumerateFiles(folder))
                .FirstOrDefault(file => string.Equals(Path.GetFileName(file), name, StringComparison.OrdinalIgnoreCase))
            : null;
    }
}
