using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    /// <summary>
    /// Each factory returns a new binding per call, so the page can wire a fresh one into every
    /// control; static lambdas keep them from capturing page state. The path is resolved against
    /// the control's BindingContext, which must be a TransferViewModel. Paths through what the MVVM
    /// toolkit generates (Transfers, the commands) are strings: MAUI's binding generator can't see it.
    /// </summary>
    private static BindingBase BackCommandBinding() =>
        new Binding("BackCommand");

    private static BindingBase SetFocusDownloadsCommandBinding() =>
        new Binding("SetFocusDownloadsCommand");

    private static BindingBase IsFocusDownloadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.IsFocusDownloads);

    private static BindingBase SetFocusUploadsCommandBinding() =>
        new Binding("SetFocusUploadsCommand");

    private static BindingBase IsFocusUploadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.IsFocusUploads);

    /// <summary>
    /// A path yields null while Transfers is unset, so the control shows its fallback instead of
    /// failing.
    /// </summary>
    private static BindingBase UploadsBinding() =>
        new Binding("Transfers.Uploads");

    private static BindingBase CompletedUploadsBinding() =>
        new Binding("Transfers.CompletedUploads");

    private static BindingBase HasCurrentDownloadBinding() =>
        new Binding("Transfers.HasCurrentDownload");

    /// <summary>
    /// Both Transfers and CurrentDownload may be null; when no download is active every
    /// current-download binding resolves to null together, and HasCurrentDownload decides whether
    /// that panel shows.
    /// </summary>
    private static BindingBase CurrentDownloadCoverImageBinding() =>
        new Binding("Transfers.CurrentDownload.CoverImage");

    private static BindingBase CurrentDownloadTypeBinding() =>
        new Binding("Transfers.CurrentDownload.Type");

    private static BindingBase CurrentDownloadNameBinding() =>
        new Binding("Transfers.CurrentDownload.Name");

    private static BindingBase CurrentDownloadFileSizeBinding() =>
        new Binding("Transfers.CurrentDownload.FileSize");

    /// <summary>
    /// Progress and ProgressAsPercent are separate bindings, so a control can take the raw value
    /// while a label takes the percent form.
    /// </summary>
    private static BindingBase CurrentDownloadProgressBinding() =>
        new Binding("Transfers.CurrentDownload.Progress");

    private static BindingBase CurrentDownloadProgressAsPercentBinding() =>
        new Binding("Transfers.CurrentDownload.ProgressAsPercent");

    private static BindingBase CancelCurrentDownloadCommandBinding() =>
        new Binding("CancelCurrentDownloadCommand");

    private static BindingBase HasQueuedDownloadBinding() =>
        new Binding("Transfers.HasQueuedDownload");

    private static BindingBase DownloadsBinding() =>
        new Binding("Transfers.Downloads");

    private static BindingBase HasCompletedDownloadsBinding() =>
        new Binding("Transfers.HasCompletedDownloads");

    private static BindingBase CompletedDownloadsBinding() =>
        new Binding("Transfers.CompletedDownloads");
}
