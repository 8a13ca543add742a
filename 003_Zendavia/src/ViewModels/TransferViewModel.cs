/*
 * Shows the transfer service's download and upload lists and lets the user switch focus between
 * them. Initialize loads the service's TransferCollection and picks the starting focus. Each
 * cancel command hands its work to the service.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Models.Transfers;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using static Zendavia.ViewModels.TransferViewModel;

namespace Zendavia.ViewModels;

public partial class TransferViewModel : NavigationEnabledViewModelBase
{
	public enum PageFocus
	{
		Downloads,
		Uploads
	}

	/// <summary>
	/// Focus starts as Downloads, the enum's default value, until Initialize or a command changes
	/// it.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(IsFocusDownloads))]
	[NotifyPropertyChangedFor(nameof(IsFocusUploads))]
	private PageFocus focus;

	public bool IsFocusDownloads => Focus == PageFocus.Downloads;
	public bool IsFocusUploads => Focus == PageFocus.Uploads;

	[ObservableProperty]
	private TransferCollection transfers;

	private readonly ITransferService _transferService;

	[RelayCommand]
	private void SetFocusDownloads()
	{
		Focus = PageFocus.Downloads;
	}

	[RelayCommand]
	private void SetFocusUploads()
	{
		Focus = PageFocus.Uploads;
	}

	public TransferViewModel(
		ViewModelDeps deps,
		IShellManagementService shellManagementService,
		ITransferService transferService) : base(deps, shellManagementService)
	{
		_transferService = transferService;
	}

	public override void Initialize()
	{
		Transfers = _transferService.Transfers;

		// Uploads gain focus only when there are no downloads at all. For example, 0 downloads and
		// 2 uploads selects uploads, while 1 download and 2 uploads keeps the current focus.
		if (Transfers.Downloads.Count == 0 &&
			Transfers.Uploads.Count > 0)
		{
			Focus = PageFocus.Uploads;
		}
	}

	[RelayCommand]
	private void CancelUpload(UploadItem uploadItem)
	{
		_transferService.CancelUpload(uploadItem);
	}

	[RelayCommand]
	private void CancelDownload(DownloadItem downloadItem)
	{
		_transferService.CancelDownload(downloadItem);
	}

	[RelayCommand]
	private void CancelCurrentDownload(DownloadItem downloadItem)
	{
		_transferService.CancelCurrentDownload();
	}
}
