/*
 * Queues uploads and downloads and runs them in the background. Each Add call puts an item in the
 * TransferCollection, enqueues it and releases a counting semaphore. Two consumer loops started by
 * the constructor wait on those semaphores, take an item, claim one of the concurrency slots (four
 * for uploads, one for downloads) and run the handler on the thread pool. Handlers stream over
 * HTTP, report progress on the item, and on success move it to the completed list on the main
 * thread. Failures and cancellation go through HandleTransferItemErrorAsync, and cancelling the
 * shared token ends both loops.
 */
using System.Collections.Concurrent;
using Zendavia.Models.Transfers;
using LormeDor.Core.Services;

namespace Zendavia.Services;

public class TransferService : ITransferService, IDisposable
{
    private readonly ILogger _logger;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly TimeProvider _timeProvider;

    public TransferCollection Transfers { get; } = new TransferCollection();

    private readonly ConcurrentQueue<UploadItem> _uploadQueue = new();
    private readonly ConcurrentQueue<DownloadItem> _downloadQueue = new();

    /// <summary>
    /// Counts queued items not yet taken: each Add releases once and each loop pass waits once.
    /// </summary>
    private readonly SemaphoreSlim _uploadItemsAvailable = new(0);
    private readonly SemaphoreSlim _downloadItemsAvailable = new(0);

    private readonly SemaphoreSlim _uploadSemaphore = new(4); // max concurrent uploads
    private readonly SemaphoreSlim _downloadSemaphore = new(1); // max concurrent downloads
    /// <summary>
    /// Token shared by both consumer loops and their Task.Run calls; Shutdown and Dispose cancel
    /// it.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();

    public TransferService(
        ILogger<TransferService> logger,
        IMainThreadDispatcher mainThreadDispatcher,
        TimeProvider timeProvider
    )
    {
        _logger = logger;
        _mainThreadDispatcher = mainThreadDispatcher;
        _timeProvider = timeProvider;

        // Both loops start here and are not awaited, so the service consumes items as soon as it
        // is built.
        _ = ConsumeUploadQueueAsync(_cts.Token);
        _ = ConsumeDownloadQueueAsync(_cts.Token);
    }

    public UploadItem? GetUpload(long id, string type)
    {
        // Returns the first active upload matching both id and type, or null; completed uploads
        // are not searched.
        return Transfers.Uploads.FirstOrDefault(a => a.Id == id && a.Type == type);
    }

    public void AddUpload(UploadItem uploadItem)
    {
        Transfers.AddUpload(uploadItem);
        _uploadQueue.Enqueue(uploadItem);
        _uploadItemsAvailable.Release();
    }

    public void CancelUpload(UploadItem uploadItem)
    {
        // If the item is still queued, removing it makes HandleUploadAsync report it as cancelled
        // when it is dequeued, and nothing is sent.
        uploadItem.Cancel();
        Transfers.RemoveUpload(uploadItem);
    }

    public DownloadItem? GetDownload(long id, string type)
    {
        return Transfers.Downloads.FirstOrDefault(a => a.Id == id && a.Type == type);
    }

    public void AddDownload(DownloadItem downloadItem)
    {
        Transfers.AddDownload(downloadItem);
        _downloadQueue.Enqueue(downloadItem);
        _downloadItemsAvailable.Release();
    }

    public void CancelDownload(DownloadItem downloadItem)
    {
        downloadItem.Cancel();
        Transfers.RemoveDownload(downloadItem);
    }

    public void CancelCurrentDownload()
    {
        Transfers.CancelCurrentDownload();
    }

    public void Shutdown()
    {
        // Cancelling ends both consumer loops; pending upload items are dropped and the transfer
        // lists emptied.
        _cts.Cancel();
        _uploadQueue.Clear();
        Transfers.Clear();
    }

    private async Task ConsumeUploadQueueAsync(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                // Blocks until an item is signalled; cancellation throws here and ends the loop
                // through the OperationCanceledException handler.
                await _uploadItemsAvailable.WaitAsync(token);

                if (_uploadQueue.TryDequeue(out var upload))
                {
                    // The slot is taken before spawning, so while four uploads run the loop waits
                    // here and later items stay queued.
                    await _uploadSemaphore.WaitAsync(token);

                    _ = Task.Run(
                        async () =>
                        {
                            try
                            {
                                await HandleUploadAsync(upload);
                            }
                            finally
                            {
                                // Released in finally so a failed or cancelled upload still frees
                                // its slot.
                                _uploadSemaphore.Release();
                            }
                        },
                        token
                    );
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Graceful shutdown
        }
        catch (Exception ex)
        {
            // After logging, a one-second pause and a fresh loop on the same token follow; the
            // rethrow then ends this call's task, which the constructor does not observe.
            _logger.LogError(ex, "Upload queue crashed");

            // delay to avoid a tight loop
            await Task.Delay(1000, token);

            // restart the loop safely
            _ = ConsumeUploadQueueAsync(token);
            throw;
        }
    }

    private async Task ConsumeDownloadQueueAsync(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                await _downloadItemsAvailable.WaitAsync(token);

                if (_downloadQueue.TryDequeue(out var download))
                {
                    // With a single slot, downloads run strictly one after another.
                    await _downloadSemaphore.WaitAsync(token);

                    _ = Task.Run(
                        async () =>
                        {
                            try
                            {
                                await HandleDownloadAsync(download);
                            }
                            finally
                            {
                                _downloadSemaphore.Release();
                            }
                        },
                        token
                    );
                }
                else
                {
                    // Queue was cleared, or avoid starving if item was lost
                    _downloadItemsAvailable.Release();
                    // The signal was consumed without an item, so it is put back and the loop
                    // tries again after 10 ms.
                    await Task.Delay(10, token);
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Graceful shutdown
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Download queue crashed");

            // delay to avoid a tight loop
            await Task.Delay(1000, token);

            // restart the loop safely
            _ = ConsumeDownloadQueueAsync(token);
            throw;
        }
    }

    private async Task HandleUploadAsync(UploadItem upload)
    {
        try
        {
            // An item cancelled while queued is no longer in Uploads; it is reported as cancelled
            // and nothing is sent.
            if (!Transfers.Uploads.Contains(upload))
            {
                await HandleTransferItemErrorAsync("Upload cancelled", upload);
                return;
            }

            // Resets state so an item sent again starts clean, and gives each attempt a new
            // cancellation source.
            upload.Progress = 0;
            upload.HasError = false;
            upload.ErrorMessage = null;

            upload.CancellationTokenSource = new CancellationTokenSource();

            using var fileStream = File.OpenRead(upload.FilePath);
            // The file size comes from the opened stream, so progress relates to the real length
            // on disk.
            upload.FileSize = fileStream.Length;

            var progressReporter = new Progress<double>(p =>
            {
                upload.SetProgressThrottled(p);
            });

            // Streams the file in 81920-byte chunks, reporting progress through the reporter and
            // stopping on the item's token.
            var progressContent = new ProgressableStreamContent(
                fileStream,
                81920,
                progressReporter,
                upload.Token
            );

            progressContent.Headers.Add("Content-Type", upload.ContentType);

            using var httpClient = new HttpClient();
            var response = await httpClient.PutAsync(upload.Url, progressContent, upload.Token);

            // A non-success status is recorded on the item with the progress reached and the
            // response body, and the item stays in Uploads; OnErroredAsync is not called on this
            // path.
            if (!response.IsSuccessStatusCode)
            {
                upload.HasError = true;
                var responseBody = await response.Content.ReadAsStringAsync();
                upload.ErrorMessage = $"Upload failed: {response.StatusCode} {upload.Progress} {responseBody}";
                _logger.LogError(
                    "Upload failed with {StatusCode} at progress {Progress}: {ResponseBody}",
                    response.StatusCode,
                    upload.Progress,
                    responseBody
                );
                return;
            }

            // Sets progress to 1.0 explicitly rather than relying on the last reported chunk.
            upload.SetProgressThrottled(1.0);

            await _mainThreadDispatcher.InvokeOnMainThreadAsync(async () =>
            {
                // IMPORTANT: await before removal
                if (upload.OnCompletedAsync != null)
                {
                    await upload.OnCompletedAsync();
                }

                // The timestamp comes from the injected TimeProvider, so a substituted clock
                // controls it.
                upload.CompletedDate = _timeProvider.GetLocalNow().DateTime;

                Transfers.Uploads.Remove(upload);
                Transfers.CompletedUploads.Add(upload);
            });
        }
        catch (OperationCanceledException)
        {
            // Cancellation from the item's token or from the PUT ends here and is reported without
            // rethrowing.
            await HandleTransferItemErrorAsync("Upload cancelled", upload);
        }
        catch (Exception ex)
        {
            await HandleTransferItemErrorAsync(ex.Message, upload);
            // Other failures are recorded and then rethrown into the Task.Run task, which the
            // consumer loop does not await.
            throw;
        }
    }

    private void HandleUploadError(string errorMessage, UploadItem item)
    {
    }

    private async Task HandleDownloadAsync(DownloadItem download)
    {
        // Declared outside try so that finally can delete the temporary archive on every exit path
        // once its name is chosen.
        string? tempFilePath = null;
        try
        {
            if (!Transfers.Downloads.Contains(download))
            {
                await HandleTransferItemErrorAsync("Download cancelled", download);
                return;
            }

            download.Progress = 0;
            download.HasError = false;
            download.ErrorMessage = null;

            download.CancellationTokenSource = new CancellationTokenSource();

            var progressReporter = new Progress<double>(p =>
            {
                download.SetProgressThrottled(p);
            });

            using var httpClient = new HttpClient();

            // ResponseHeadersRead returns once the headers arrive, so the body is streamed below
            // rather than buffered in memory.
            using var response = await httpClient.GetAsync(
                download.Url,
                HttpCompletionOption.ResponseHeadersRead,
                download.Token
            );

            // Once the headers arrive, the item becomes CurrentDownload and leaves the pending
            // Downloads list on the main thread.
            await _mainThreadDispatcher.InvokeOnMainThreadAsync(() =>
            {
                Transfers.CurrentDownload = download;
                Transfers.Downloads.Remove(download);
                return Task.CompletedTask;
            });
            if (!response.IsSuccessStatusCode)
            {
                await HandleTransferItemErrorAsync($"Download failed: {response.StatusCode}", download);
                return;
            }

            // Without a Content-Length the size is -1, and no intermediate progress is reported.
            var totalBytes = response.Content.Headers.ContentLength ?? -1;
            download.FileSize = totalBytes;
            tempFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".zip");

            await using var contentStream = await response.Content.ReadAsStreamAsync(download.Token);
            await using var fileStream = File.Create(tempFilePath);

            var buffer = new byte[81920];
            long totalRead = 0;
            int bytesRead;

            while ((bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length, download.Token)) > 0)
            {
                await fileStream.WriteAsync(buffer.AsMemory(0, bytesRead), download.Token);
                totalRead += bytesRead;

                if (totalBytes > 0)
                {
                    // For example, 40960 of 163840 bytes read gives 0.25.
                    var progress = (double)totalRead / totalBytes;
                    download.SetProgressThrottled(progress);
                }
            }

            download.SetProgressThrottled(1.0);

            // Both streams are disposed explicitly so the archive file is closed before it is
            // unzipped; disposal at scope end then runs again on the already-closed streams.
            await fileStream.DisposeAsync();
            await contentStream.DisposeAsync();

            // Extracts the archive into the item's FilePath.
            await Utilities.ZipUtility.UnzipToDirectoryAsync(tempFilePath, download.FilePath);

            await _mainThreadDispatcher.InvokeOnMainThreadAsync(async () =>
            {
                if (download.OnCompletedAsync != null)
                {
                    await download.OnCompletedAsync();
                }

                download.CompletedDate = _timeProvider.GetLocalNow().DateTime;

                Transfers.Downloads.Remove(download);
                Transfers.CompletedDownloads.Add(download);

                // CurrentDownload is cleared after the item joins the completed list.
                Transfers.CurrentDownload = null;
            });
        }
        catch (OperationCanceledException)
        {
            await HandleTransferItemErrorAsync("Download cancelled", download);
        }
        catch (Exception ex)
        {
            await HandleTransferItemErrorAsync(ex.Message, download);
            throw;
        }
        finally
        {
            if (tempFilePath != null)
            {
                // File.Delete does not throw when the file was never created.
                File.Delete(tempFilePath);
            }
        }
    }

    /// <summary>
    /// Marks the item failed, awaits its error callback and logs; it runs on the calling thread,
    /// not through the dispatcher.
    /// </summary>
    private async Task HandleTransferItemErrorAsync(string errorMessage, TransferItem download)
    {
        download.HasError = true;
        download.ErrorMessage = errorMessage;

        if (download.OnErroredAsync != null)
        {
            await download.OnErroredAsync();
        }

        _logger.LogError("Transfer error: {ErrorMessage}", errorMessage);
    }

    public void Dispose()
    {
        // Cancelling first ends both consumer loops before the token source and semaphores are
        // disposed.
        _cts.Cancel();
        _cts.Dispose();
        _uploadItemsAvailable.Dispose();
        _uploadSemaphore.Dispose();
    }
}
