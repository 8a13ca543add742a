/*
 * Hosts the account-deletion web view and turns its signals into app actions. The page reacts to
 * web messages only while it is visible. It counts web navigation starts and finishes to drive the
 * shell's busy indicator. Each navigation event restarts a 2.5-second timer that forces the
 * indicator off if navigation is still pending.
 */
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls.Layout;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.InternalMessages;
using Zendavia.ViewModels;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.Pages;

public partial class DeleteAccountPageEmbedded : UserContentPage
{
    private readonly DeleteAccountEmbeddedViewModel _viewModel;
    private readonly IMessenger _messenger;
    
    /// <summary>
    /// Count of navigations started but not yet finished; the busy indicator is on while this is
    /// above zero.
    /// </summary>
    private int _navCounter = 0;
    private CancellationTokenSource? _cts;
    
    private readonly TimeSpan _timer = TimeSpan.FromSeconds(2.5);
    
    public DeleteAccountPageEmbedded(DeleteAccountEmbeddedViewModel viewModel, IMessenger messenger) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = _viewModel = viewModel;
        _messenger = messenger;

        HandlerChanged += HandleHandlerChanged;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        DeleteAccountWebView.MessageReceived += HandleMessageReceived;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        DeleteAccountWebView.MessageReceived -= HandleMessageReceived;
    }

    /// <summary>
    /// The web app's page says it is done with the message the embedded account pages share for
    /// returning to the app (RegisterPageEmbedded reads it too).
    /// </summary>
    private void HandleMessageReceived(object? sender, JavascriptMessageEventArgs args)
    {
        if (args.Payload == "back-to-login")
            _viewModel.CompleteDeleteAccountCommand.Execute(null);
    }
    
    private void HandleHandlerChanged(object? sender, EventArgs e)
    {
        // A non-null Handler means the page was attached or re-attached, so only detachment tears
        // down the web view handler.
        if (Handler is not null)
        {
            return;
        }

        DeleteAccountWebView.Handler?.DisconnectHandler();
        
        HandlerChanged -= HandleHandlerChanged;
    }
    
    private void OnNavigating(object? sender, WebNavigatingEventArgs e)
    {
        // Only the first of overlapping starts turns busy on, e.g. two starts give counts 1 then
        // 2, and one message.
        if (++_navCounter == 1)
        {
            _messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, true));
        }
        
        SetTimer();
    }
    
    private void OnNavigated(object? sender, WebNavigatedEventArgs e)
    {
        // Clamped at zero so a finish without a matching start cannot leave the count negative.
        if (--_navCounter <= 0)
        {
            _navCounter = 0;
            _messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, false));
        }
        
        SetTimer();
    }
    
    void SetTimer()
    {
        // Cancelling the previous delay means only the most recent navigation event's timer can
        // clear the busy state.
        _cts?.Cancel();
        _cts = new CancellationTokenSource();

        _ = Task.Run(async () =>
        {
            try
            {
                await Task.Delay(_timer, _cts.Token);

                if (_navCounter > 0)
                {
                    _navCounter = 0;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, false));
                    });
                }
            }
            catch (TaskCanceledException) { }
        });
    }
}
