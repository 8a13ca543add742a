/*
 * Reduces Steam's state flags and its update-result code to a single InstallStatus. The flag
 * groups are tested in priority order: uninstall flags first, then any in-progress flag, then the
 * needs-update flags, and FullyInstalled last. Each check returns as soon as it matches. So an app
 * that has both Downloading and UpdateRequired set reports Installing, not Updateable.
 */
using Zendavia.Models.Steam;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>Maps Steam's install flags onto Zendavia's own <see cref="InstallStatus" />.</summary>
public static class SteamAppStateFlagsExtensions
{
    /// <summary>
    /// Any single one of these flags counts as an active transfer. No flag here marks a pause, so a
    /// paused transfer can only be told apart by updateResult.
    /// </summary>
    private const SteamAppStateFlags _inProgress = SteamAppStateFlags.UpdateRunning
                                                 | SteamAppStateFlags.UpdateStarted
                                                 | SteamAppStateFlags.Reconfiguring
                                                 | SteamAppStateFlags.Validating
                                                 | SteamAppStateFlags.AddingFiles
                                                 | SteamAppStateFlags.Preallocating
                                                 | SteamAppStateFlags.Downloading
                                                 | SteamAppStateFlags.Staging
                                                 | SteamAppStateFlags.Committing;

    // The user paused the download or update from the client.
    private const int _updateResultPausedByUser = 4;

    /// <summary>
    /// These flags mark an install that exists but needs content fetched. They are only reached
    /// when no in-progress flag is set.
    /// </summary>
    private const SteamAppStateFlags _needsUpdate = SteamAppStateFlags.UpdateRequired
                                                  | SteamAppStateFlags.FilesMissing
                                                  | SteamAppStateFlags.FilesCorrupt;

    public static InstallStatus ToInstallStatus(this SteamAppStateFlags flags, int updateResult)
    {
        // Uninstalled or Uninstalling overrides everything else. A half-removed app therefore
        // reads as Owned even if FullyInstalled is still set.
        if ((flags & (SteamAppStateFlags.Uninstalled | SteamAppStateFlags.Uninstalling)) != 0)
            return InstallStatus.Owned;

        // Example: Downloading with updateResult 4 gives Paused, while Downloading with
        // updateResult 0 gives Installing.
        if ((flags & _inProgress) != 0)
            return updateResult == _updateResultPausedByUser
                ? InstallStatus.Paused
                : InstallStatus.Installing;

        if ((flags & _needsUpdate) != 0)
            return InstallStatus.Updateable;

        // With none of the checked flags set, for example flags equal to 0, the app counts as
        // Owned.
        return flags.HasFlag(SteamAppStateFlags.FullyInstalled)
            ? InstallStatus.Installed
            : InstallStatus.Owned;
    }
}
