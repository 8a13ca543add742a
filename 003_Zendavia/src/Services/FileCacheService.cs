/*
 * Copies files into named buckets under a local cache root and returns paths to them.
 * CacheFileRelativeAsync does the work and CacheFileAsync joins its result onto RootPath. A file
 * already under the root is not copied again, and each new copy gets a unique name, so existing
 * cache files are not overwritten. RootPath is read from the resolver each time it is used.
 */
using Zendavia.Environmental;

namespace Zendavia.Services
{
    public sealed class FileCacheService : IFileCacheService
    {
        private readonly IStoragePathResolver _pathResolver;

        public FileCacheService(IStoragePathResolver pathResolver)
        {
            _pathResolver = pathResolver;
        }

        public string RootPath => _pathResolver.GetLocalCacheRoot();

        public bool IsInCache(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;

            try
            {
                var full = Path.GetFullPath(RootPath);
                // Both paths are made absolute before a case-insensitive prefix test. A path that
                // cannot be resolved counts as outside the cache.
                return Path.GetFullPath(path).StartsWith(full, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a file into the local cache when needed and returns its full path.
        /// </summary>
        public async Task<string?> CacheFileAsync(
            string sourcePath,
            string bucket,
            bool throwIfMissing = false,
            CancellationToken ct = default)
        {
            var relative = await CacheFileRelativeAsync(sourcePath, bucket, throwIfMissing, ct).ConfigureAwait(false);
            return relative is null ? null : Path.Combine(RootPath, relative);
        }

        public async Task<string?> CacheFileRelativeAsync(
            string sourcePath,
            string bucket,
            bool throwIfMissing = false,
            CancellationToken ct = default)
        {
            ct.ThrowIfCancellationRequested();

            // A blank source gives null even when throwIfMissing is set, while a blank bucket
            // throws.
            if (string.IsNullOrWhiteSpace(sourcePath))
                return null;

            if (string.IsNullOrWhiteSpace(bucket))
                throw new ArgumentException("Bucket is required.", nameof(bucket));

            string source;

            try
            {
                source = Path.GetFullPath(sourcePath);
            }
            catch
            {
                // If the path cannot be normalised, the raw text is kept and the existence check
                // below decides.
                source = sourcePath;
            }

            if (!File.Exists(source))
            {
                if (throwIfMissing)
                    throw new FileNotFoundException("Source file does not exist.", source);

                return null;
            }

            if (IsInCache(source))
                return TryGetRelativeToRoot(source) ?? Path.Combine(bucket, Path.GetFileName(source));

            var root = RootPath;
            var safeBucket = SanitizeBucket(bucket);
            var dir = Path.Combine(root, safeBucket);

            Directory.CreateDirectory(dir);

            var ext = Path.GetExtension(source);
            // For example, pic.png becomes a 32-hex-digit name ending in .png, and a file with no
            // extension gets .bin.
            if (string.IsNullOrWhiteSpace(ext)) ext = ".bin";

            var fileName = $"{Guid.NewGuid():N}{ext}";
            var dest = Path.Combine(dir, fileName);

            // CreateNew makes the copy fail rather than replace an existing file. The source stays
            // readable by others during the copy.
            await using (var src = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read, 128 * 1024, useAsync: true))
            await using (var dst = new FileStream(dest, FileMode.CreateNew, FileAccess.Write, FileShare.None, 128 * 1024, useAsync: true))
                await src.CopyToAsync(dst, 128 * 1024, ct).ConfigureAwait(false);

            return Path.Combine(safeBucket, fileName);
        }

        private static string SanitizeBucket(string bucket)
        {
            // Both slash kinds split the bucket, so "../img//x" becomes img and x joined with the
            // platform separator. Dot segments and invalid file-name characters are dropped, and
            // an empty result becomes "Default".
            var parts = bucket
                .Replace('\\', '/')
                .Split('/', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

            var safeParts = new List<string>(parts.Length);
            foreach (var part in parts)
            {
                if (part == "." || part == "..") continue;

                var cleaned = new string(part.Where(ch => !Path.GetInvalidFileNameChars().Contains(ch)).ToArray());
                if (!string.IsNullOrWhiteSpace(cleaned))
                    safeParts.Add(cleaned);
            }

            return safeParts.Count == 0 ? "Default" : Path.Combine(safeParts.ToArray());
        }

        private string? TryGetRelativeToRoot(string fullPath)
        {
            try
            {
                var rel = Path.GetRelativePath(RootPath, fullPath);
                // A result starting with .. lies outside the root and is reported as null.
                return rel.StartsWith("..") ? null : rel;
            }
            catch
            {
                return null;
            }
        }
    }
}
