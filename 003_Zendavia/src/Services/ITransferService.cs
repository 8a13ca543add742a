/*
 * Tracks upload and download items in a transfer collection, looked up by id and type string, with
 * add, cancel, cancel-current-download and shutdown calls.
 */
using Zendavia.Models.Transfers;

namespace Zendavia.Services;

public interface ITransferService
{
    TransferCollection Transfers { get; }

    UploadItem GetUpload(long id, string type);

    void AddUpload(UploadItem uploadItem);

    void CancelUpload(UploadItem uploadItem);

    DownloadItem GetDownload(long id, string type);

    void AddDownload(DownloadItem downloadItem);

    void CancelDownload(DownloadItem downloadItem);

    void CancelCurrentDownload();

    void Shutdown();
}
