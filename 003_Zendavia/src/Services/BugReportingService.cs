/*
 * Handles a bug report by logging its description, taking the most recently created JSON log from
 * the app-data logs folder, checking its size and content, and uploading its bytes with the
 * description as a multipart request. A missing, empty, oversized, invalid or unreadable log stops
 * the report without an upload, leaving only the logged description.
 */
using Zendavia.ApiClients;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Utilities;
using Refit;

namespace Zendavia.Services;

public class BugReportingService : ZendaviaServiceBase, IBugReportingService
{
    private readonly IBugReportsApiClient _bugReportsApiClient;

    public BugReportingService(ILogger<BugReportingService> logger, IBugReportsApiClient bugReportsApiClient) : base(logger)
    {
        _bugReportsApiClient = bugReportsApiClient;
    }

    public async Task HandleBugReport(string description)
    {
        // Null or empty descriptions return before anything is logged or read.
        if (string.IsNullOrEmpty(description))
            return;

        _logger.LogInformation("Bug report: {Description}", description);
        var logContents = await GetLogFile();
        if (logContents is null) return;

        if (logContents.Length == 0) return;

        await UploadLog(logContents, description);
    }

    private async Task<byte[]?> GetLogFile()
    {
        var logFolder = new DirectoryInfo(Path.Combine(FileSystem.AppDataDirectory, "logs"));
        var logFiles = logFolder.GetFiles("*.json");
        // Newest by creation time; OrderByDescending is stable, so files with equal times keep the
        // order GetFiles returned.
        var mostRecentLog = logFiles.OrderByDescending(l => l.CreationTime).FirstOrDefault();
        if (mostRecentLog is not null)
        {
            // Files of exactly 25,000,000 bytes or more are skipped, as are zero-length files.
            if (mostRecentLog.Length == 0 || mostRecentLog.Length >= 25_000_000) // 25 MB
                return null;

            // Use FileShare.ReadWrite to allow Serilog to continue writing
            try
            {
                // Validate file before reading to ensure we have a valid log file
                using (var fs = new FileStream(mostRecentLog.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Validation uses its own stream, closed before the read, so the copy below
                    // starts at position zero instead of where validation stopped.
                    if (!await ValidationUtilities.ValidateAsLogFile(fs))
                        return null;
                }

                // Read the file contents
                using var readStream = new FileStream(mostRecentLog.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The whole file is buffered in memory, which the size check above bounds below 25
                // MB.
                using var ms = new MemoryStream();
                await readStream.CopyToAsync(ms);
                return ms.ToArray();
            }
            catch (IOException ex)
            {
                _logger.LogError(ex, "Error reading log file for bug report");
                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unexpected error reading log file for bug report");
                return null;
            }
        }
        return null;
    }

    private async Task UploadLog(byte[] logContent, string description)
    {
        using var ms = new MemoryStream(logContent);
        // The part uses the fixed file name "FileName" and a JSON content type. The using on ms
        // keeps the stream open until the awaited upload finishes.
        var streamPart = new StreamPart(ms, "FileName", "application/json");

        await _bugReportsApiClient.UploadBugReport(streamPart, description);
    }
}
