/*
 * Builds the transfer screen, which has a downloads panel and an uploads panel. It binds each
 * named control to a binding from a helper method, gives the upload lists their item templates,
 * and then sets the view model as binding context. The two panels show or hide by focus. Each
 * focus button is enabled only while the other panel has focus.
 */
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    /// <summary>
    /// The same view model goes to the base page and, at the end, to BindingContext.
    /// </summary>
    public TransferPage(TransferViewModel viewModel) : base(viewModel)
    {
        // Must run first: it creates the named controls used below, which are null until then.
        InitializeComponent();
        // The page's bindings and its rows are built in C# (TransferPage.Bindings, .CancelableUploadTemplate, .CompletedUploadTemplate and .CompletedDownloadsTemplate).
        LoadCompletedDownloadsTemplate();
        BackButton.SetBinding(ContentButton.CommandProperty, BackCommandBinding());
        DownloadsButton.SetBinding(Button.CommandProperty, SetFocusDownloadsCommandBinding());
        // Downloads can be chosen only while uploads have focus, so the button for the panel on
        // screen stays disabled.
        DownloadsButton.SetBinding(IsEnabledProperty, IsFocusUploadsBinding());
        UploadsButton.SetBinding(Button.CommandProperty, SetFocusUploadsCommandBinding());
        UploadsButton.SetBinding(IsEnabledProperty, IsFocusDownloadsBinding());
        DownloadsPanel.SetBinding(IsVisibleProperty, IsFocusDownloadsBinding());
        CurrentDownloadPanel.SetBinding(IsVisibleProperty, HasCurrentDownloadBinding());
        CurrentDownloadCover.SetBinding(Image.SourceProperty, CurrentDownloadCoverImageBinding());
        CurrentDownloadName.SetBinding(Label.TextProperty, CurrentDownloadNameBinding());
        CurrentDownloadType.SetBinding(Label.TextProperty, CurrentDownloadTypeBinding());
        CurrentDownloadFileSize.SetBinding(Label.TextProperty, CurrentDownloadFileSizeBinding());
        CurrentDownloadProgress.SetBinding(ProgressBar.ProgressProperty, CurrentDownloadProgressBinding());
        CurrentDownloadPercent.SetBinding(Label.TextProperty, CurrentDownloadProgressAsPercentBinding());
        CancelCurrentDownloadButton.SetBinding(Button.CommandProperty, CancelCurrentDownloadCommandBinding());
        QueueTitle.SetBinding(IsVisibleProperty, HasQueuedDownloadBinding());
        DownloadsList.SetBinding(BindableLayout.ItemsSourceProperty, DownloadsBinding());
        CompletedDownloadsTitle.SetBinding(IsVisibleProperty, HasCompletedDownloadsBinding());
        CompletedDownloadsList.SetBinding(BindableLayout.ItemsSourceProperty, CompletedDownloadsBinding());
        UploadsPanel.SetBinding(IsVisibleProperty, IsFocusUploadsBinding());
        UploadsList.SetBinding(BindableLayout.ItemsSourceProperty, UploadsBinding());
        BindableLayout.SetItemTemplate(UploadsList, CreateCancelableUploadItemTemplate());
        CompletedUploadsList.SetBinding(BindableLayout.ItemsSourceProperty, CompletedUploadsBinding());
        BindableLayout.SetItemTemplate(CompletedUploadsList, CreateCompletedUploadItemTemplate());
        // Set after every binding is attached, so all of them resolve against this view model.
        BindingContext = viewModel;
    }
}
