/*
 * Returns the non-empty "path" text of each top-level entry, dropping entries where it is missing
 * or a block.
 */
namespace Zendavia.Services.Accounts.Launchers.Steam;

public static class SteamLibraryFoldersReader
{
    public static IReadOnlyList<string> Read(Stream stream) =>
        SteamKeyValues.Load(stream).Root.Children
            .Select(folder => folder.Text("path"))
            .OfType<string>()
            .Where(path => path.Length > 0)
            .ToList();
}
