/*
 * Builds the GOG library list by merging products from the Galaxy database, jobs from the jobs
 * database and download state from the client log. Scan reads both databases through TryRead,
 * which logs a failure and reports it instead of throwing. It then emits one entry per product or
 * job id, marked Installing, Installed or Owned. State carries between calls: whether any database
 * read has succeeded, and a LogCache that resumes the log after its last complete line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Zendavia.Shared.Enums;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.Gog;

/// <summary>Builds GOG library entries from the local Galaxy database and artifacts.</summary>
public sealed class GogLibraryScanner(ILogger logger)
{
    private readonly ILogger _logger = logger;
    /// <summary>
    /// Reset to null whenever the log is missing or unreadable, so the next read starts from the
    /// beginning.
    /// </summary>
    private LogCache? _log;
    private static readonly GogClientLog NoLog = new(true, false, null);
    private bool _databaseRead;

    public GogScan Scan(GogFiles files, bool clientRunning)
    {
        // A missing database yields no entries; the second value is true only if no earlier call
        // on this scanner has read the database.
        if (!File.Exists(files.GalaxyDatabase)) return new GogScan([], !_databaseRead);
        if (!TryRead(files.GalaxyDatabase, GogDatabaseReader.ReadProducts, out var products) ||
            !TryReadJobs(files.JobsDatabase, out var jobs)) return new GogScan([], false);
        _databaseRead = true;
        // The log is parsed only when at least one job exists; otherwise the fixed NoLog value is
        // used.
        var log = jobs.Count > 0 ? ReadLog(files.ClientLog) : NoLog;

        var entries = new List<GogLibraryEntry>();
        var productsById = products.ToDictionary(product => product.ProductId, StringComparer.Ordinal);
        // The union also covers jobs for products absent from the database; ordinal sorting keeps
        // entry order the same between scans.
        foreach (var productId in productsById.Keys.Union(jobs.Select(job => job.ProductId)).Order(StringComparer.Ordinal))
        {
            var product = productsById.GetValueOrDefault(productId);
            var job = jobs.FirstOrDefault(candidate => candidate.ProductId == productId);
            // A recorded installation path counts only if the directory still exists.
            var folder = product?.InstallationPath is { } installed && Directory.Exists(installed) ? installed : null;
            var download = log.Download?.ProductId == productId ? log.Download : null;
            // With a job, the folder falls back to the download's folder; without one, an existing
            // folder means Installed, ownership means Owned, and any other product is left out.
            if (job is not null)
            {
                // Installing requires the caller to report the client running, the log to agree
                // and no logged pause; otherwise the job counts as Installed.
                var status = clientRunning && log.ClientRunning && !log.Paused
                    ? InstallStatus.Installing
                    : InstallStatus.Installed;
                entries.Add(new GogLibraryEntry(productId, Name(productId, product?.Title ?? NonEmpty(job.Name), folder ?? download?.Folder),
                    folder ?? download?.Folder, status, download is null ? null : Progress(download)));
            }
            else if (folder is not null)
                entries.Add(new GogLibraryEntry(productId, Name(productId, product?.Title, folder), folder, InstallStatus.Installed));
            else if (product is { Owned: true })
                entries.Add(new GogLibraryEntry(productId, Name(productId, product.Title, null), null, InstallStatus.Owned));
        }
        return new GogScan(entries, true);
    }

    private static double? Progress(GogDownload download)
    {
        // No progress without a positive target size and a download folder, which also rules out
        // dividing by zero.
        if (download.TargetBytes <= 0 || download.Folder is not { } folder) return null;
        var completed = 0L;
        foreach (var file in download.CompletedFiles)
        {
            // Completed paths may use either separator, so both are converted before joining.
            var path = Path.Combine(folder, file.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
            try
            {
                var info = new FileInfo(path);
                completed += info.Exists ? info.Length : 0;
            }
            catch (Exception error) when (error is IOException or UnauthorizedAccessException or ArgumentException)
            {
                continue;
            }
        }
        // Example: target 1000, 600 still to download and 300 bytes of completed files on disk
        // give (400 + 300) / 1000 = 0.7; the clamp keeps the result within 0 to 1.
        var inFlight = Math.Max(0, download.TargetBytes - download.BytesToDownload);
        return Math.Clamp((double)(inFlight + completed) / download.TargetBytes, 0, 1);
    }

    /// <summary>
    /// The fallback order is title, info file, folder name, then a generated label; trimming
    /// trailing separators makes C:\Games\Foo\ give Foo.
    /// </summary>
    private string Name(string productId, string? title, string? folder) =>
        title ?? InfoFileName(productId, folder) ?? NonEmpty(Path.GetFileName(folder?.TrimEnd('\\', '/'))) ?? "GOG Game " + productId;

    private string? InfoFileName(string productId, string? folder)
    {
        if (folder is null) return null;
        var path = Path.Combine(folder, "goggame-" + productId + ".info");
        try
        {
            if (!File.Exists(path)) return null;
            // The sharing flags let the file open even while another process holds it for writing
            // or deletion.
            using var info = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            using var document = System.Text.Json.JsonDocument.Parse(info);
            // Only a non-blank string name property is used; any other shape gives null.
            return document.RootElement.ValueKind == System.Text.Json.JsonValueKind.Object &&
                document.RootElement.TryGetProperty("name", out var name) &&
                name.ValueKind == System.Text.Json.JsonValueKind.String ? NonEmpty(name.GetString()) : null;
        }
        catch (Exception error) when (error is System.Text.Json.JsonException or IOException or UnauthorizedAccessException)
        {
            _logger.LogDebug(error, "Skipped the unreadable GOG game file {FileName}", Path.GetFileName(path));
            return null;
        }
    }

    private static string? NonEmpty(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    private bool TryReadJobs(string jobsDatabase, out IReadOnlyList<GogJob> jobs)
    {
        // A missing jobs database reports success with an empty list.
        jobs = Array.Empty<GogJob>();
        return !File.Exists(jobsDatabase) || TryRead(jobsDatabase, GogDatabaseReader.ReadJobs, out jobs);
    }

    private GogClientLog ReadLog(string clientLog)
    {
        try
        {
            if (!File.Exists(clientLog))
            {
                _log = null;
                return NoLog;
            }
            using var log = new FileStream(clientLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            // A cache is reused only while the log has not shrunk and still starts with the cached
            // head bytes; otherwise a fresh cache and reader replay it from the start.
            if (_log is null || !_log.Continues(log)) _log = new LogCache();
            return _log.ReadOn(log);
        }
        catch (Exception error) when (error is IOException or UnauthorizedAccessException)
        {
            _log = null;
            _logger.LogWarning(error, "Skipped the unreadable GOG Galaxy log");
            return NoLog;
        }
    }

    private bool TryRead<T>(string file, Func<string, T> read, out T result)
    {
        result = default!;
        try
        {
            result = read(file);
            return true;
        }
        catch (Exception error) when (error is InvalidDataException or SqliteException or IOException or UnauthorizedAccessException)
        {
            // Other exception types are not caught and reach the Scan caller.
            _logger.LogWarning(error, "Skipped the unreadable GOG Galaxy database {FileName}", Path.GetFileName(file));
            return false;
        }
    }

    /// <summary>Reads the Galaxy log incrementally, resuming after the last complete line.</summary>
    private sealed class LogCache
    {
        private const int HeadLength = 256;
        private const int ChunkSize = 65536;
        private readonly GogClientLogReader _reader = new();
        private byte[] _head = [];
        /// <summary>
        /// Start of the first incomplete line, so a line cut off mid-write is reread whole on the
        /// next call.
        /// </summary>
        private long _offset;
        private GogClientLog? _result;

        /// <summary>Whether the log still starts with the bytes already read and has not shrunk.</summary>
        public bool Continues(FileStream log)
        {
            // Checking the length first also ensures the head can be read, since the head is never
            // longer than _offset.
            if (log.Length < _offset) return false;
            var head = new byte[_head.Length];
            log.Position = 0;
            log.ReadExactly(head);
            return head.AsSpan().SequenceEqual(_head);
        }

        public GogClientLog ReadOn(FileStream log)
        {
            var length = log.Length;
            // Nothing new since the last read, so the cached result returns without reading the
            // file.
            if (length == _offset && _result is not null) return _result;
            var buffer = new byte[ChunkSize];
            var line = new MemoryStream();
            var position = _offset;
            var lineStart = _offset;
            var readLines = false;
            log.Position = _offset;
            while (position < length)
            {
                // Reading stops at the length taken on entry; bytes appended meanwhile wait for
                // the next call.
                var read = log.Read(buffer, 0, (int)Math.Min(buffer.Length, length - position));
                if (read == 0) break;
                var start = 0;
                int end;
                while ((end = Array.IndexOf(buffer, (byte)'\n', start, read - start)) >= 0)
                {
                    line.Write(buffer, start, end - start);
                    // A lineStart of 0 marks the file's first line, the only one whose byte order
                    // mark is stripped.
                    Add(line, lineStart == 0);
                    line.SetLength(0);
                    lineStart = position + end + 1;
                    readLines = true;
                    start = end + 1;
                }
                line.Write(buffer, start, read - start);
                position += read;
            }
            // Bytes after the last newline are dropped here and reread next time.
            _offset = lineStart;
            // The head grows with parsed data: an offset of 100 keeps 100 bytes, and a later
            // offset of 5000 extends it to 256.
            if (_head.Length < HeadLength && _offset > _head.Length)
            {
                _head = new byte[Math.Min(HeadLength, _offset)];
                log.Position = 0;
                log.ReadExactly(_head);
            }
            // The reader holds every line since this cache was created, so ToLog covers the whole
            // log; it is rebuilt only when new lines arrived.
            return _result = !readLines && _result is not null ? _result : _reader.ToLog();
        }

        private void Add(MemoryStream line, bool first)
        {
            // GetBuffer returns the underlying array, of which only the first line.Length bytes
            // belong to this line.
            var text = Encoding.UTF8.GetString(line.GetBuffer(), 0, (int)line.Length);
            if (first) text = text.TrimStart('\uFEFF');
            if (text.Length > 0) _reader.Add(text);
        }
    }
}
