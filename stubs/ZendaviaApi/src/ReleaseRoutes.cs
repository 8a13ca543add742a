// Stands in for the app's update feed, the static files Velopack's UpdateManager reads under
// AppUpdatesUrl: releases.{channel}.json lists the app releases seed.json holds, each as a full
// package the feed names, measures and hashes, and each package is served under its file name.
using System.Security;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Http;

namespace ZendaviaApi;

public sealed partial class Seed
{
    public List<SeedRelease> Releases { get; set; } = [];
}

/// <summary>A release of the app itself (its version and release notes).</summary>
public sealed class SeedRelease
{
    public string Version { get; set; } = string.Empty;
    public string? Notes { get; set; }
}

public static class ReleaseRoutes
{
    private const string PackageId = "Zendavia";

    private static string FileName(SeedRelease release) => $"{PackageId}-{release.Version}-full.nupkg";

    /// <summary>The release's full package: a nupkg whose manifest names the app, the version and the notes.</summary>
    private static byte[] Package(SeedRelease release) => InstallRoutes.Package(new()
    {
        [$"{PackageId}.nuspec"] = $"<?xml version=\"1.0\" encoding=\"utf-8\"?><package><metadata><id>{PackageId}</id><version>{release.Version}</version>"
            + $"<title>{PackageId}</title><releaseNotes>{SecurityElement.Escape(release.Notes)}</releaseNotes></metadata></package>"
    });

    public static void Map(Api api)
    {
        var releases = api.App.MapGroup("/releases");

        // Velopack's asset feed (its own PascalCase names): every seeded release is a full package on each channel.
        releases.MapGet("/releases.{channel}.json", (Store store) =>
            Results.Json(new
            {
                Assets = store.Seed.Releases.Select(r =>
                {
                    var package = Package(r);
                    return new
                    {
                        PackageId, r.Version, Type = "Full", FileName = FileName(r), Size = package.LongLength,
                        SHA1 = Convert.ToHexString(SHA1.HashData(package)), SHA256 = Convert.ToHexString(SHA256.HashData(package)),
                        NotesMarkdown = r.Notes
                    };
                }).ToList()
            }, JsonSerializerOptions.Default));

        releases.MapGet("/{fileName}", (string fileName, Store store) =>
            store.Seed.Releases.FirstOrDefault(r => FileName(r) == fileName) is { } release
                ? Results.File(Package(release), "application/octet-stream", fileName)
                : Http.NotFound($"Release file {fileName}"));
    }
}
