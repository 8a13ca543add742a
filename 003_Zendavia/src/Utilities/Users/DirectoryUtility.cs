/*
 * Derives install, demo, config, save-metadata, archive and executable paths for a game. Most of
 * them join the install-folder preference with the game's path alias, and the save paths start
 * from the game's own save folder.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Users;

namespace Zendavia.Utilities.Users;

public static class DirectoryUtility
{
    public static string GetGameDirectory(InventoryGame game)
    {
        const string appletsDir = @"TownDevelopment\ZendaviaOccult\Shard2\Applets";
        return Path.Combine(ZendaviaPreferences.InstallFolderPreference, appletsDir, game.PathAlias);
    }

    public static string GetGameSavesDirectory(Game game) => game.SaveFolder;

    public static string GetDemoDirectory(Game game) => Path.Combine(ZendaviaPreferences.InstallFolderPreference, game.PathAlias + "_Demo");

    public static string GetGameConfigFile(InventoryGame game) => Path.Combine(GetGameDirectory(game), "SolrelioGameConfiguration.json");

    public static string GetDemoConfigFile(Game game) => Path.Combine(GetDemoDirectory(game), "SolrelioGameConfiguration.json");

    public static string GetGameSavesMetaFile(Game game) => Path.Combine(GetGameSavesDirectory(game), ".solrelio");

    /// <summary>
    /// The archive lies beside the game folder rather than inside it: a folder path ending in the
    /// alias gives a sibling file named alias.zip.
    /// </summary>
    public static string GetGameDownloadZip(InventoryGame game) => GetGameDirectory(game) + ".zip";

    public static string GetDemoDownloadZip(Game game) => GetDemoDirectory(game) + ".zip";

    /// <summary>
    /// The executable comes from build info and is joined to the install folder root, not to the
    /// game directory. A game without build info gives null, and an absolute Executable is returned
    /// unchanged by Path.Combine.
    /// </summary>
    public static string? GetGameExecutable(InventoryGame game)
    {
        string gameInstallFolder = ZendaviaPreferences.InstallFolderPreference;

        return game.BuildInfo is { } buildInfo
            ? Path.Combine(gameInstallFolder, buildInfo.Executable)
            : null;
    }

	public static string GetDemoExecutable(Game game) => Path.Combine(GetDemoDirectory(game), game.DemoExecutable);

    /// <summary>
    /// The bytes of every file under the directory, subfolders included.
    /// </summary>
    public static long GetDirectorySize(string directoryPath) =>
        new DirectoryInfo(directoryPath).EnumerateFiles("*", SearchOption.AllDirectories).Sum(file => file.Length);
}
