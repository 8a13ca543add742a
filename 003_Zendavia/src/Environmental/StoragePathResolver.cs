/*
 * Builds per-environment folders under the app data directory for the database, cache and logs.
 * Each folder is created on every request, so the returned path exists.
 */
using Zendavia.StateManagement;

namespace Zendavia.Environmental;

public sealed class StoragePathResolver : IStoragePathResolver
{
    private readonly IUserSession _userSession;

    public StoragePathResolver(IUserSession userSession)
    {
        _userSession = userSession;
    }

    /// <summary>
    /// Carries account and profile IDs, but the folder layout below uses only the environment.
    /// </summary>
    public StorageScope GetCurrentScope() => new(
        Environment: BuildConstants.DeploymentEnvironment,
        AccountId: _userSession.AccountId,
        ProfileId: _userSession.ProfileId);

    public string GetScopeRoot()
    {
        var scope = GetCurrentScope();
        var root = Path.Combine(
            Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory,
            "Zendavia",
            Sanitize(scope.Environment)
        );
        Directory.CreateDirectory(root);
        return root;
    }

    public string GetDatabaseFilePath()
    {
        // The result is <app data>/Zendavia/<environment>/Database/LocalCache.db3; only the folder
        // is created here, not the file.
        var dbDir = Path.Combine(GetScopeRoot(), "Database");
        Directory.CreateDirectory(dbDir);
        return Path.Combine(dbDir, "LocalCache.db3");
    }

    public string GetLocalCacheRoot()
    {
        var cacheRoot = Path.Combine(GetScopeRoot(), "LocalCache");
        Directory.CreateDirectory(cacheRoot);
        return cacheRoot;
    }

    public string GetLogsRoot()
    {
        var logsRoot = Path.Combine(GetScopeRoot(), "Logs");
        Directory.CreateDirectory(logsRoot);
        return logsRoot;
    }

    /// <summary>
    /// Replaces each character that is invalid in file names with '_', so 'Dev/Test' becomes
    /// 'Dev_Test'.
    /// </summary>
    private static string Sanitize(string value)
    {
        foreach (var invalidChar in Path.GetInvalidFileNameChars())
            value = value.Replace(invalidChar, '_');

        return value;
    }
}
