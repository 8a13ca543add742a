using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    /// <summary>
    /// Each factory returns a new binding per call, so the page can wire a fresh one into every
    /// control; static lambdas keep them from capturing page state. The path is resolved against
    /// the control's BindingContext, which must be a TransferViewModel.
    /// </summary>
    private static BindingBase BackCommandBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.BackCommand);

    private static BindingBase SetFocusDownloadsCommandBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.SetFocusDownloadsCommand);

    private static BindingBase IsFocusDownloadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.IsFocusDownloads);

    private static BindingBase SetFocusUploadsCommandBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.SetFocusUploadsCommand);

    private static BindingBase IsFocusUploadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.IsFocusUploads);

    /// <summary>
    /// The null-conditional steps let the binding yield null while Transfers is unset, so the
    /// control shows its fallback instead of failing.
    /// </summary>
    private static BindingBase UploadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.Uploads);

    private static BindingBase CompletedUploadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CompletedUploads);

    private static BindingBase HasCurrentDownloadBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.HasCurrentDownload);

    /// <summary>
    /// Both Transfers and CurrentDownload may be null; when no download is active every
    /// current-download binding resolves to null together, and HasCurrentDownload decides whether
    /// that panel shows.
    /// </summary>
    private static BindingBase CurrentDownloadCoverImageBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CurrentDownload?.CoverImage);

    private static BindingBase CurrentDownloadTypeBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CurrentDownload?.Type);

    private static BindingBase CurrentDownloadNameBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CurrentDownload?.Name);

    private static BindingBase CurrentDownloadFileSizeBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CurrentDownload?.FileSize);

    /// <summary>
    /// Progress and ProgressAsPercent are separate bindings, so a control can take the raw value
    /// while a label takes the percent form.
    /// </summary>
    private static BindingBase CurrentDownloadProgressBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CurrentDownload?.Progress);

    private static BindingBase CurrentDownloadProgressAsPercentBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CurrentDownload?.ProgressAsPercent);

    private static BindingBase CancelCurrentDownloadCommandBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.CancelCurrentDownloadCommand);

    private static BindingBase HasQueuedDownloadBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.HasQueuedDownload);

    private static BindingBase DownloadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.Downloads);

    private static BindingBase HasCompletedDownloadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.HasCompletedDownloads);

    private static BindingBase CompletedDownloadsBinding() =>
        BindingBase.Create(static (TransferViewModel vm) => vm.Transfers?.CompletedDownloads);
}
