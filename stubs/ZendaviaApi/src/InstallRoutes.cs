// Stands in for the Zendavia backend's build delivery: the newest build of a game that the caller's
// profile owns on Zendavia, and that build's package, the zip the app's install and update download
// and unpack. The seeded builds are packed from the files seed.json lists for them.
using System.IO.Compression;
using System.Text;
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public sealed partial class Seed
{
    public List<SeedProductBuild> ProductBuilds { get; set; } = [];
}

/// <summary>A build seed.json holds: the build and the files of its package (path to text).</summary>
public sealed class SeedProductBuild : AdminProductBuildDto
{
    public Dictionary<string, string> Files { get; set; } = [];
}

public static class InstallRoutes
{
    /// <summary>A zip of the files (path in the zip to text). Its entries carry one fixed date, so
    /// packing the same files again gives the same bytes (and hashes).</summary>
    public static byte[] Package(Dictionary<string, string> files)
    {
        using var buffer = new MemoryStream();
        using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create))
            foreach (var (path, text) in files)
            {
                var entry = zip.CreateEntry(path);
                entry.LastWriteTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using var content = entry.Open();
                content.Write(Encoding.UTF8.GetBytes(text));
            }
        return buffer.ToArray();
    }

    /// <summary>Stores a seeded build with its package as its file, measured packed and unpacked.</summary>
    public static void AddBuild(Store store, SeedProductBuild build)
    {
        var package = Package(build.Files);
        build.GameBuildFileId ??= build.Id;
        build.CompressedSizeInBytes = package.Length;
        build.SizeInBytes = build.Files.Values.Sum(text => (long)Encoding.UTF8.GetByteCount(text));
        store.ProductBuilds.Add(build);
        store.BuildFiles[build.GameBuildFileId.Value] = package;
    }

    /// <summary>The game's newest build that is valid and has its package, or null.</summary>
    public static AdminProductBuildDto? Newest(Store store, long productId) =>
        store.ProductBuilds.Where(b => b.ProductId == productId && b.IsValid && b.GameBuildFileId is { } file && store.BuildFiles.ContainsKey(file))
            .MaxBy(b => (b.CreatedDate, b.Id));

    public static void Map(Api api)
    {
        // The newest build of a game the profile owns on Zendavia, and where its package is.
        api.V1Authed.MapGet("/accounts/product-builds/{productId:long}", (long productId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var profileId = ctx.Current().ProfileId;
                if (!store.Entitlements.Any(e => e.ProfileId == profileId && e.ItemId == productId && e.ProductSourceId == ProductSourceTypes.ZendaviaId))
                    return Http.Error(403, SolrelioErrorCode.InvalidUserAction, $"Game {productId} is not owned on Zendavia.");
                if (Newest(store, productId) is not { } build)
                    return Http.Error(404, SolrelioErrorCode.BuildNotAvailable, $"Game {productId} has no build to install.");
                return Http.V1(new AccountProductBuildDto
                {
                    Id = build.Id, ProductId = build.ProductId, Version = build.Version, ExecutablePath = build.ExecutablePath,
                    Url = $"{ctx.Request.Scheme}://{ctx.Request.Host}/files/product-builds/{build.GameBuildFileId}",
                    SizeInBytes = build.SizeInBytes, CompressedSizeInBytes = build.CompressedSizeInBytes
                });
            }
        });

        // A build's package. No session: the app downloads it with a plain HttpClient.
        api.App.MapGet("/files/product-builds/{fileId:long}", (long fileId, Store store) =>
        {
            lock (store.Gate)
                return store.BuildFiles.TryGetValue(fileId, out var package)
                    ? Results.File(package, "application/zip", $"{fileId}.zip")
                    : Http.NotFound($"Build file {fileId}");
        });
    }
}
