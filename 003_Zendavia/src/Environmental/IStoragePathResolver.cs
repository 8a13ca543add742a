/*
 * Reports the current storage scope and string paths for its root, database, cache and logs.
 */
namespace Zendavia.Environmental;

public interface IStoragePathResolver
{
    StorageScope GetCurrentScope();

    string GetScopeRoot();

    string GetDatabaseFilePath();

    string GetLocalCacheRoot();

    string GetLogsRoot();
}
