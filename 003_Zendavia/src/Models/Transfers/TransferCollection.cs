/*
 * Holds queued uploads and downloads, completed uploads and downloads, and the download in
 * progress, all as observable members for view binding. The add and remove methods change only the
 * queued lists; nothing here moves items into the completed lists or sets the current download.
 * CancelCurrentDownload cancels the current item, drops it from the queue and empties the slot.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Transfers;

public partial class TransferCollection : ZendaviaPresentationObject
{
    [ObservableProperty]
    private ObservableCollection<UploadItem> completedUploads = new ObservableCollection<UploadItem>();

    [ObservableProperty]
    private ObservableCollection<DownloadItem> completedDownloads = new ObservableCollection<DownloadItem>();

    [ObservableProperty]
    private ObservableCollection<UploadItem> uploads = new ObservableCollection<UploadItem>();

    [ObservableProperty]
    private ObservableCollection<DownloadItem> downloads = new ObservableCollection<DownloadItem>();

    [NotifyPropertyChangedFor(nameof(HasCurrentDownload))]
    [ObservableProperty]
    private DownloadItem currentDownload;

    /// <summary>
    /// These two flags are computed on each read and raise no change notification when the lists
    /// change.
    /// </summary>
    public bool HasQueuedDownload => Downloads.Count > 0;
    public bool HasCompletedDownloads => CompletedDownloads.Count > 0;
    public bool HasCurrentDownload => CurrentDownload is not null;

    public void AddUpload(UploadItem uploadItem)
    {
        Uploads.Add(uploadItem);
    }

    public void RemoveUpload(UploadItem uploadItem)
    {
        Uploads.Remove(uploadItem);
    }

    public void AddDownload(DownloadItem downloadItem)
    {
        Downloads.Add(downloadItem);
    }

    public void RemoveDownload(DownloadItem downloadItem)
    {
        Downloads.Remove(downloadItem);
    }

    public void CancelCurrentDownload()
    {
        if (CurrentDownload is not null)
        {
            CurrentDownload.Cancel();
            Downloads.Remove(CurrentDownload);
            // Setting null also raises HasCurrentDownload, through the attribute on the field.
            CurrentDownload = null;
        }
    }

    /// <summary>
    /// CurrentDownload is left as it is.
    /// </summary>
    public void Clear()
    {
        Downloads.Clear();
        Uploads.Clear();
        CompletedDownloads.Clear();
        CompletedUploads.Clear();
    }
}
