/*
 * Wraps a source stream as HTTP content and copies it to the target stream in chunks of the given
 * buffer size. After each chunk it reports the fraction sent so far, and it reports 1 at the end.
 * Copying uses the token passed at construction rather than one from the caller.
 */
using System.Net;
using Zendavia.Mvvm;

namespace Zendavia.Models.Transfers;

public class ProgressableStreamContent : StreamContent, IZendaviaEntity
{
    private readonly Stream _stream;
    private readonly int _bufferSize;
    private readonly IProgress<double> _progress;
    private readonly CancellationToken _cancellationToken;

    public ProgressableStreamContent(Stream stream, int bufferSize, IProgress<double> progress,
        CancellationToken cancellationToken) : base(stream)
    {
        _stream = stream;
        _bufferSize = bufferSize;
        _progress = progress;
        _cancellationToken = cancellationToken;
    }

    protected override async Task SerializeToStreamAsync(Stream targetStream, TransportContext context)
    {
        byte[] buffer = new byte[_bufferSize];
        // Reading Length needs a seekable stream. With an empty stream the loop never runs, so the
        // only report is the final 1.
        long totalBytes = _stream.Length;
        long uploadedBytes = 0;

        int bytesRead;
        while ((bytesRead = await _stream.ReadAsync(buffer, 0, buffer.Length, _cancellationToken)) > 0)
        {
            _cancellationToken.ThrowIfCancellationRequested();

            await targetStream.WriteAsync(buffer, 0, bytesRead, _cancellationToken);
            uploadedBytes += bytesRead;

            // Example: a 4096-byte buffer over 10000 bytes reports about 0.41, then 0.82, then 1.0
            // here, and 1 again after the loop.
            _progress.Report((double)uploadedBytes / totalBytes);
        }

        _progress.Report(1);
    }
}
