/*
 * Covers three shared utilities. A JSON converter accepts one value or an array. External product
 * ids are normalized per store source. PatchUtilities diffs two directories into a zip holding a
 * JSON list of patch entries.
 */
using System.IO.Compression;
using System.Text.Json;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Converters;
using Zendavia.Shared.Utilities;

namespace Zendavia.Tests.Libraries;

public class SharedUtilitiesTests
{
    /// <summary>
    /// The converter is registered for List&lt;int&gt;, so every list of ints in these calls goes
    /// through it.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { Converters = { new SingleOrArrayConverter<int>() } };

    [Fact]
    public void A_single_value_reads_as_a_one_item_list_and_writes_back_single()
    {
        // A bare 5 is read as a list of one. A real array is read as usual.
        Assert.Equal([5], JsonSerializer.Deserialize<List<int>>("5", Options));
        Assert.Equal([1, 2], JsonSerializer.Deserialize<List<int>>("[1,2]", Options));
        // A one-item list is written back as a bare value, while an empty list stays an array.
        Assert.Equal("5", JsonSerializer.Serialize(new List<int> { 5 }, Options));
        Assert.Equal("[]", JsonSerializer.Serialize(new List<int>(), Options));
    }

    [Fact]
    public void External_ids_are_normalized_per_source()
    {
        // The Epic id is trimmed and lowercased, so " Fn:Abc1 " becomes "fn:abc1".
        Assert.True(ExternalIdNormalizer.TryNormalize(" Fn:Abc1 ", ProductSourceTypes.EpicId, out var epic));
        Assert.Equal("fn:abc1", epic);
        // The Xbox id is uppercased instead.
        Assert.True(ExternalIdNormalizer.TryNormalize("9nblggh4r32n", ProductSourceTypes.XboxId, out var xbox));
        Assert.Equal("9NBLGGH4R32N", xbox);
        // "12a" is not accepted as a Steam id, so the call returns false rather than throwing.
        Assert.False(ExternalIdNormalizer.TryNormalize("12a", ProductSourceTypes.SteamId, out _));
        // Source 99 is not handled and throws instead of returning false.
        Assert.Throws<NotImplementedException>(() => ExternalIdNormalizer.TryNormalize("1", 99, out _));
    }

    [Fact]
    public void A_patch_lists_added_changed_and_removed_files()
    {
        // A fresh temp root holds old and new folders. It is deleted at the end.
        string root = Directory.CreateTempSubdirectory("zendavia-patch").FullName;
        string oldDir = Directory.CreateDirectory(Path.Combine(root, "old")).FullName;
        string newDir = Directory.CreateDirectory(Path.Combine(root, "new")).FullName;
        // same.txt matches in both folders and must not appear in the patch. The other three files
        // are one change, one removal and one addition.
        File.WriteAllText(Path.Combine(oldDir, "same.txt"), "same");
        File.WriteAllText(Path.Combine(newDir, "same.txt"), "same");
        File.WriteAllText(Path.Combine(oldDir, "changed.txt"), "version one of the file");
        File.WriteAllText(Path.Combine(newDir, "changed.txt"), "version two of the file");
        File.WriteAllText(Path.Combine(oldDir, "removed.txt"), "gone");
        File.WriteAllText(Path.Combine(newDir, "added.txt"), "new");

        var upload = PatchUtilities.CreatePatch(oldDir, newDir);

        // The upload's bytes are a zip whose single entry is the JSON entry list.
        using var zip = new ZipArchive(new MemoryStream(upload.File));
        using var json = zip.Entries.Single().Open();
        var entries = JsonSerializer.Deserialize<List<PatchUtilities.PatchEntry>>(json)!.ToDictionary(e => e.Path);
        Assert.Equal("zip", upload.Type);
        // The three keys show that unchanged files are left out of the list.
        Assert.Equal(["added.txt", "changed.txt", "removed.txt"], entries.Keys.Order());
        Assert.Equal(PatchUtilities.Add, entries["added.txt"].Type);
        // An added file carries its full contents.
        Assert.Equal("new"u8.ToArray(), entries["added.txt"].FileData);
        Assert.Equal(PatchUtilities.Change, entries["changed.txt"].Type);
        // A changed file carries patch data instead of full contents. Its leading bytes are
        // compared as they stand.
        Assert.Equal([0xD6, 0xC3, 0xC4, 0x00], entries["changed.txt"].PatchData![..4]);
        Assert.Equal(PatchUtilities.Remove, entries["removed.txt"].Type);
        Directory.Delete(root, true);
    }
}
