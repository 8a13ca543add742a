/*
 * Wraps a Velopack UpdateManager pointed at the client's release URL to check for, download and
 * apply app updates. CheckForUpdatesAsync stores the update it finds, and DownloadUpdatesAsync and
 * ApplyUpdatesAndRestart then use it. That check must therefore run first, or those two return
 * without acting. Updated is set when the process was started with --update-applied, and the
 * success prompt can be consumed once per instance.
 */
using Zendavia.Clients;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Velopack;
using Velopack.Sources;

namespace Zendavia.Services;

public class UpdateService: IUpdateService
{
    private readonly ILogger _logger;
    private readonly UpdateManager _updateManager;

    private UpdateInfo? _availableUpdate;

    public UpdateService(ILogger<UpdateService> logger)
    {
        _logger = logger;
        _updateManager = new UpdateManager(ZendaviaClient.ReleaseUrl);
        // Falls back to the app's version string when the update manager reports no current
        // version.
        CurrentVersion = _updateManager.CurrentVersion?.ToString() ?? AppInfo.VersionString;

        if (Environment.GetCommandLineArgs().Contains("--update-applied"))
        {
            Updated = true;
        }
    }

    public string CurrentVersion { get; }

    public string? AvailableVersion { get; private set; }

    public bool Updated { get; private set; }

    public bool ShowedUpdateSuccess { get; set; }

    public bool ShouldShowUpdateSuccess()
    {
        return Updated && !ShowedUpdateSuccess;
    }

    public bool TryConsumeUpdateSuccess()
    {
        if (!Updated || ShowedUpdateSuccess)
        {
            return false;
        }

        ShowedUpdateSuccess = true;
        return true;
    }

    [MemberNotNullWhen(true, nameof(AvailableVersion))]
    public async Task<bool> CheckForUpdatesAsync()
    {
        // Updates are skipped only when a debugger is attached and DISABLE_ZENDAVIA_UPDATES is
        // exactly "true".
        if (ShouldSkipUpdates())
        {
            return false;
        }

        _availableUpdate = await _updateManager.CheckForUpdatesAsync();
        // AvailableVersion is the target full release version, or null when no update was found; a
        // later check overwrites both fields.
        AvailableVersion = _availableUpdate?.TargetFullRelease.Version.ToString();
        return _availableUpdate != null;
    }

    public bool HasUpdate()
    {
        return _availableUpdate != null;
    }

    public bool HasUpdate([NotNullWhen(true)] out string? availableVersion)
    {
        availableVersion = AvailableVersion;
        // True only when both a version string and the stored update exist.
        return availableVersion != null && _availableUpdate != null;
    }

    public async Task DownloadUpdatesAsync(Action<int>? progress = null, CancellationToken token = default)
    {
        if (_availableUpdate == null || ShouldSkipUpdates())
        {
            return;
        }

        try
        {
            await _updateManager.DownloadUpdatesAsync(_availableUpdate, progress, token);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to download app update.");
            // Logged and rethrown so callers still see the failure.
            throw;
        }
    }

    public void ApplyUpdatesAndRestart(string[]? restartArgs = null)
    {
        if (_availableUpdate == null || ShouldSkipUpdates())
        {
            return;
        }

        try
        {
            _updateManager.ApplyUpdatesAndRestart(_availableUpdate, restartArgs);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to apply app updates and restart.");
            // Logged and rethrown, as with the download.
            throw;
        }
    }

    private static bool ShouldSkipUpdates()
    {
        try
        {
            // Any exception while reading the environment counts as not skipping, so updates
            // proceed.
            return Debugger.IsAttached && Environment.GetEnvironmentVariable("DISABLE_ZENDAVIA_UPDATES") == "true";
        }
        catch
        {
            return false;
        }
    }
}
