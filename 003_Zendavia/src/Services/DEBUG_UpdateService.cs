/*
 * Implements IUpdateService with fixed answers: the version reads "DEBUG", no update is ever
 * found, and download and apply do nothing. Updated is always true, so the update-success prompt
 * is reported once per instance, until TryConsumeUpdateSuccess or the ShowedUpdateSuccess setter
 * marks it shown.
 */
using System.Diagnostics.CodeAnalysis;
using static System.Net.WebRequestMethods;
using System.Net;

namespace Zendavia.Services;

public class DEBUG_UpdateService: IUpdateService
{
    public string CurrentVersion { get; } = "DEBUG";

    public string? AvailableVersion { get; }

    public bool Updated { get; } = true;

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

    public async Task<bool> CheckForUpdatesAsync()
    {
        // The 150 ms delay gives callers a real asynchronous wait before the result false.
        await Task.Delay(150);
        return false;
    }

    public bool HasUpdate()
    {
        return false;
    }

    public bool HasUpdate([NotNullWhen(true)] out string? availableVersion)
    {
        availableVersion = null;
        return false;
    }

    public Task DownloadUpdatesAsync(Action<int>? progress = null, CancellationToken token = default)
    {
        return Task.CompletedTask;
    }

    public void ApplyUpdatesAndRestart(string[]? restartArgs = null)
    {
    }
}
