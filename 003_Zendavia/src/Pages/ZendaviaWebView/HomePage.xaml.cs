using Zendavia.Controls.Layout;
using Zendavia.InternalMessages;
using Zendavia.ViewModels.ZendaviaWebView;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.Messaging;

namespace Zendavia.Pages.ZendaviaWebView;

public partial class HomePage : CoreContentPage
{
	/// <summary>
	/// Counts navigations still in flight so the busy message is sent once when the first starts
	/// and once when the last ends, not per event.
	/// </summary>
	private int _navCounter;
	private CancellationTokenSource? _cts;
	private readonly HomeViewModel _viewModel;
	private readonly IMessenger _messenger;
	private readonly TimeSpan _timer = TimeSpan.FromSeconds(2.5);

	public HomePage(HomeViewModel viewModel, IMessenger messenger) : base(viewModel)
	{
		InitializeComponent();
		BindingContext = _viewModel = viewModel;
		_messenger = messenger;
	}

	private void OnNavigating(object? sender, WebNavigatingEventArgs e)
	{
		// Only the 0-to-1 step turns busy on; nested navigations just bump the count.
		if (++_navCounter == 1)
		{
			_messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, true));
		}

		SetTimer();
	}

	private void OnNavigated(object? sender, WebNavigatedEventArgs e)
	{
		// Clamped at zero because a late Navigated after the timeout reset would otherwise drive
		// the count negative.
		if (--_navCounter <= 0)
		{
			_navCounter = 0;
			_messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, false));
		}

		SetTimer();
	}

	private void SetTimer()
	{
		// Each event restarts the 2.5 second fallback, so it only fires after that long with no
		// navigation events.
		_cts?.Cancel();
		_cts = new CancellationTokenSource();

		_ = Task.Run(async () =>
		{
			try
			{
				// stop spinner in 2.5 seconds, event may never return (not common but happens)
				await Task.Delay(_timer, _cts.Token);

				// Runs off the main thread, so the busy message is marshalled back to it.
				if (_navCounter > 0)
				{
					_navCounter = 0;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						_messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, false));
					});
				}
			}
			catch (TaskCanceledException)
			{
				// Task was cancelled. do nothing
			}
		});
	}

    protected override async void OnHandlerChanged()
    {
		try
		{
			base.OnHandlerChanged();
			if (Browser.Handler?.PlatformView is Microsoft.UI.Xaml.Controls.WebView2 winUiWv)
			{
				// The core must exist before the view model loads the page.
				await winUiWv.EnsureCoreWebView2Async();
				await _viewModel.LoadZendaviaWebpage();
			}
		}
		catch (Exception)
		{
			// We swallow this exception for the time being, IF interwebs is offline - not much we can do about it as still trying to get WebView into memory etc.
		}
    }
}
