/*
 * Caches a source file into a named bucket under RootPath, with a relative-path variant, an
 * optional throwIfMissing flag and cancellation; IsInCache tests a path.
 */
namespace Zendavia.Services;

public interface IFileCacheService
{
    string RootPath { get; }

    Task<string> CacheFileAsync(string sourcePath, string bucket, bool throwIfMissing = false, CancellationToken ct = default);

    Task<string> CacheFileRelativeAsync(string sourcePath, string bucket, bool throwIfMissing = false, CancellationToken ct = default);

    bool IsInCache(string path);
}
