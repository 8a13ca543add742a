/*
 * Builds a patch package that describes how one directory tree differs from another, matching
 * files by their relative paths. Files only in the new tree become ADD entries carrying their full
 * contents. Files in both trees that differ become CHANGE entries carrying a VCDIFF delta against
 * the old file. Files only in the old tree become REMOVE entries with no data. The entry list is
 * serialized to JSON and zipped into a FileUpload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Zendavia.Shared.Dtos.v1;
using VCDiff.Encoders;
using VCDiff.Shared;

namespace Zendavia.Shared.Utilities;

public class PatchUtilities
{
    public const string Add = "ADD";
    public const string Remove = "REMOVE";
    public const string Change = "CHANGE";

    public static FileUpload CreatePatch(string oldDirectory, string newDirectory)
    {
        var patches = new List<PatchEntry>();

        var oldFiles = Directory.GetFiles(oldDirectory, "*", SearchOption.AllDirectories);
        var newFiles = Directory.GetFiles(newDirectory, "*", SearchOption.AllDirectories);

        // Substring removes only the leading directory string.
        // TrimStart drops the separator left over after that.
        var oldRelativePaths = new HashSet<string>(oldFiles.Select(f => f.Substring(oldDirectory.Length).TrimStart('\\', '/')));
        // For example, with newDirectory "C:\new", the file "C:\new\sub\a.txt" becomes
        // "sub\a.txt", the key used to match files across the two trees.
        var newRelativePaths = new HashSet<string>(newFiles.Select(f => f.Substring(newDirectory.Length).TrimStart('\\', '/')));

        foreach (var added in newRelativePaths.Except(oldRelativePaths))
        {
            patches.Add(new PatchEntry
            {
                Path = added,
                Type = Add,
                FileData = File.ReadAllBytes(Path.Combine(newDirectory, added))
            });
        }

        // Identical files are skipped, so unchanged files produce no entry at all.
        foreach (var common in oldRelativePaths.Intersect(newRelativePaths))
        {
            var oldPath = Path.Combine(oldDirectory, common);
            var newPath = Path.Combine(newDirectory, common);

            if (FilesAreEqual(oldPath, newPath))
            {
                continue;
            }

            patches.Add(new PatchEntry
            {
                Path = common,
                Type = Change,
                PatchData = GenerateBinaryDiff(oldPath, newPath)
            });
        }

        foreach (var removed in oldRelativePaths.Except(newRelativePaths))
        {
            patches.Add(new PatchEntry
            {
                Path = removed,
                Type = Remove
            });
        }

        // Entries appear in this order: added, then changed, then removed.
        var patchJson = JsonSerializer.Serialize(patches);

        var zip = ZipUtilities.CompressJsonToZip(patchJson);
        return new FileUpload()
        {
            File = zip,
            Type = "zip"
        };
    }

    private static bool FilesAreEqual(string oldFile, string newFile)
    {
        var oldInfo = new FileInfo(oldFile);
        var newInfo = new FileInfo(newFile);

        // Different lengths settle the answer without reading either file; only files of equal
        // length are read and compared by SHA-256 digest.
        if (oldInfo.Length != newInfo.Length)
        {
            return false;
        }

        using var sha = SHA256.Create();
        var oldHash = sha.ComputeHash(File.ReadAllBytes(oldFile));
        var newHash = sha.ComputeHash(File.ReadAllBytes(newFile));

        return oldHash.SequenceEqual(newHash);
    }

    private static byte[] GenerateBinaryDiff(string oldFile, string newFile)
    {
        using var dictionaryStream = File.OpenRead(oldFile);
        using var targetStream = File.OpenRead(newFile);
        using var outputMs = new MemoryStream();

        // The old file serves as the dictionary and the new file as the target, so the delta
        // rebuilds the new file from the old one.
        using var encoder = new VcEncoder(dictionaryStream, targetStream, outputMs);
        encoder.Encode(); 

        return outputMs.ToArray();
    }

    public class PatchEntry
    {
        public string Path { get; set; } = string.Empty;

        public string Type { get; set; } = string.Empty; // Add, Remove, Change

        public byte[]? PatchData { get; set; } // Only for Changed

        public byte[]? FileData { get; set; } // Only for Added
    }
}
