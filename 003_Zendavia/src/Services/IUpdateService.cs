/*
 * Checks for, downloads and applies app updates, tracking the current and available versions and
 * whether an update-success notice was shown.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Services;

public interface IUpdateService
{
    string CurrentVersion { get; }

    string AvailableVersion { get; }

    bool Updated { get; }

    bool ShowedUpdateSuccess { get; set; }

    bool ShouldShowUpdateSuccess();

    bool TryConsumeUpdateSuccess();

    Task<bool> CheckForUpdatesAsync();

    bool HasUpdate();

    /// <summary>
    /// NotNullWhen(true) tells the compiler that availableVersion is non-null whenever this method
    /// returns true.
    /// </summary>
    bool HasUpdate([NotNullWhen(true)] out string availableVersion);

    Task DownloadUpdatesAsync(Action<int> progress = null, CancellationToken token = default);

    void ApplyUpdatesAndRestart(string[] restartArgs = null);
}
