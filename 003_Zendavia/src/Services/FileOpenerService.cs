/*
 * Opens a local file or folder with the shell's default handler. It reports success as a bool and
 * logs problems instead of throwing.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Zendavia.Services;

public sealed class FileOpenerService : IFileOpenerService
{
    private readonly ILogger<FileOpenerService> _logger;

    public FileOpenerService(ILogger<FileOpenerService> logger)
    {
        _logger = logger;
    }

    public Task<bool> OpenAsync(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return Task.FromResult(false);
        }

        try
        {
            // Environment variables are expanded first, so "%TEMP%\log.txt" is checked and opened
            // at its real location.
            var expandedPath = Environment.ExpandEnvironmentVariables(path);
            if (!File.Exists(expandedPath) && !Directory.Exists(expandedPath))
            {
                _logger.LogWarning("Could not open local path because it was not found: {Path}", expandedPath);
                return Task.FromResult(false);
            }

            // UseShellExecute lets the operating system choose the handler for the path, such as
            // the associated app or a folder window.
            var process = Process.Start(new ProcessStartInfo
            {
                FileName = expandedPath,
                UseShellExecute = true,
            });

            // A null process can mean a running program took the path; failures throw instead.
            return Task.FromResult(true);
        }
        catch (Exception ex)
        {
            // The log records the path as it was given, before expansion.
            _logger.LogError(ex, "Failed to open local path: {Path}", path);
            return Task.FromResult(false);
        }
    }
}
