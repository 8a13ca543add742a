using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Zendavia.Services.Accounts.Launchers.Gog;

/// One GOG download named by GOG's log.
/// <param name="ProductId">The identifier GOG uses to resolve that game's install folder.</param>
/// <param name="Folder">The folder GOG is downloading to.</param>
/// <param name="TargetBytes">The uncompressed size of all target files.</param>
/// <param name="BytesToDownload">The uncompressed size of the files still to download.</param>
/// <param name="CompletedFiles">Files GOG has marked as complete.</param>
public sealed record GogDownload(string ProductId, string? Folder, long TargetBytes, long BytesToDownload,
    IReadOnlyList<string> CompletedFiles);

/// The state read from GOG Galaxy's log.
public sealed record GogClientLog(bool ClientRunning, bool Paused, GogDownload? Download);

/// Follows GOG Galaxy's log line by line: client start and shutdown, the pause state, and the current download
/// with its folder and completed files.
public sealed partial class GogClientLogReader
{
    private bool _running;
    private bool _paused;
    private Download? _download;

    /// <summary>
    /// Reads the whole stream and returns the state after its last line. The reader disposes the
    /// stream.
    /// </summary>
    public static GogClientLog Read(Stream stream)
    {
        using var reader = new StreamReader(stream);
        var state = new GogClientLogReader();
        while (reader.ReadLine() is { } line)
            state.Add(line);
        return state.ToLog();
    }

    public void Add(string line)
    {
        // Lines without the "]: " header separator, such as continuation lines, are ignored.
        var body = line.IndexOf("]: ", StringComparison.Ordinal);
        if (body < 0)
            return;
        var message = line[(body + 3)..].TrimEnd();
        // A new log session means a fresh client start, so pause and download state from any
        // earlier session are discarded.
        if (message.StartsWith("Log started.", StringComparison.Ordinal))
        {
            _running = true;
            _paused = false;
            _download = null;
            return;
        }
        if (message == "Starting shutdown procedure.")
        {
            // The pause flag is kept across shutdown; only the next "Log started." clears it.
            _running = false;
            _download = null;
            return;
        }
        if (message == "Pause state changed to paused")
        {
            _paused = true;
            return;
        }
        if (message == "Pause state changed to unpaused")
        {
            _paused = false;
            return;
        }
        if (DownloadStarted().Match(message) is { Success: true } start)
        {
            // The regex captures only digits, so these parses fail only when a number overflows a
            // long.
            _download = new Download(start.Groups["product"].Value,
                long.Parse(start.Groups["target"].Value, CultureInfo.InvariantCulture),
                long.Parse(start.Groups["download"].Value, CultureInfo.InvariantCulture));
            return;
        }

        if (DownloadFolder().Match(message) is { Success: true } folder)
        {
            // The folder line is applied only when it names the current download's product. A
            // folder for any other product is dropped.
            if (_download?.ProductId == folder.Groups["product"].Value)
                _download.Folder = folder.Groups["folder"].Value.Trim();
            return;
        }

        if (FileCompleted().Match(message) is { Success: true } file)
        {
            // Completed files are added to whichever download is current, since this message names
            // no product. They are dropped when there is none.
            _download?.CompletedFiles.Add(file.Groups["file"].Value);
            return;
        }

        if (DownloadFinished().Match(message) is { Success: true } finished)
        {
            // A finish for a different product leaves the current download in place.
            if (_download?.ProductId == finished.Groups["product"].Value)
                _download = null;
        }
    }

    public GogClientLog ToLog() => new(_running, _paused, _download is null ? null : new GogDownload(
        _download.ProductId, _download.Folder, _download.TargetBytes, _download.BytesToDownload, [.. _download.CompletedFiles]));

    [GeneratedRegex("^Initializing download for product (?<product>\\d+) \\(.*?files to download \\d+ \\(uncompressed size (?<download>\\d+)\\); target file count \\d+ \\(uncompressed size (?<target>\\d+)\\)")]
    private static partial Regex DownloadStarted();

    [GeneratedRegex("^FileDownloader for product '(?<product>\\d+)' initializing downloading to: (?<folder>.+)$")]
    private static partial Regex DownloadFolder();

    [GeneratedRegex("^Marking file '(?<file>.+)' as complete\\.$")]
    private static partial Regex FileCompleted();

    [GeneratedRegex("^FileDownloader for product (?<product>\\d+) finished downloading")]
    private static partial Regex DownloadFinished();

    /// One active download, accumulated because GOG emits its count and folder as separate log messages.
    private sealed class Download(string productId, long targetBytes, long bytesToDownload)
    {
        public string ProductId { get; } = productId;
        public string? Folder { get; set; }
        public long TargetBytes { get; } = targetBytes;
        public long BytesToDownload { get; } = bytesToDownload;
        public List<string> CompletedFiles { get; } = [];
    }
}
