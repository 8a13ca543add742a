using System.Linq;
using System.Text.Json;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>
/// One installed item record from Epic Games Launcher.
/// </summary>
public sealed record EpicInstallItem(
    string InstallationGuid,
    string AppName,
    string DisplayName,
    string CatalogNamespace,
    string CatalogItemId,
    string MainGameAppName,
    bool IsIncompleteInstall,
    string InstallLocation,
    string ManifestLocation,
    string CompleteManifestPath,
    string PendingManifestPath,
    string StagingLocation)
{
    /// <summary>
    /// Whether this item is DLC or content owned by another AppName.
    /// </summary>
    public bool IsAddOn
        => MainGameAppName.Length > 0
           && MainGameAppName != AppName;
}
