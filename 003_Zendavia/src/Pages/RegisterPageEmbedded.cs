/*
 * Hosts an embedded registration web view and turns its navigation events into busy on and off
 * messages for the shell. Navigating raises a pending-navigation count, and Navigated lowers it.
 * Both restart a 2.5-second timer that clears busy if navigations are still pending. The
 * JavaScript payloads "register-success" and "back-to-login" both complete registration through
 * the view model.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.Controls.Layout;
using Zendavia.InternalMessages;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Handlers;

namespace Zendavia.Pages;

public partial class RegisterPageEmbedded : UserContentPage
{
    readonly RegisterEmbeddedViewModel _viewModel;
    readonly IMessenger _messenger;
    
    /// <summary>
    /// Navigations started but not yet finished; zero means busy has been turned off.
    /// </summary>
    int _navCounter;
    CancellationTokenSource _cts;
    readonly TimeSpan _timer = TimeSpan.FromSeconds(2.5);

    public RegisterPageEmbedded(
        RegisterEmbeddedViewModel viewModel,
        IMessenger messenger)
        : base(viewModel)
    {
        InitializeComponent();

        BindingContext = _viewModel = viewModel;
        _messenger = messenger;

        HandlerChanged += HandleHandlerChanged;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Subscribed here and removed on disappearing, so web messages are handled only while the
        // page is shown.
        RegisterWebView.MessageReceived += HandleMessageReceived;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        RegisterWebView.MessageReceived -= HandleMessageReceived;
    }
    
    void HandleMessageReceived(object sender, JavascriptMessageEventArgs args)
    {
        switch (args.Payload)
        {
            case "register-success":
            case "back-to-login":
                _viewModel.CompleteRegistrationCommand.Execute(true);
                break;
        }
    }
    
    void HandleHandlerChanged(object sender, EventArgs e)
    {
        // Runs only once the page has lost its handler; it then disconnects the web view's handler
        // and unsubscribes itself.
        if (Handler is not null)
            return;

        RegisterWebView.Handler?.DisconnectHandler();
        HandlerChanged -= HandleHandlerChanged;
    }

    void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        // The post-increment means only the step from 0 to 1 sends busy on, so two overlapping
        // navigations send one message.
        if (_navCounter++ is 0)
        {
            // Start the busy logic
            _messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, true));
        }

        SetTimer();
    }
    
    void OnNavigated(object sender, WebNavigatedEventArgs e)
    {
        if (--_navCounter <= 0)
        {
            // Reset to zero in case Navigated arrives without a matching Navigating.
            _navCounter = 0;
            _messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, false));
        }

        SetTimer();
    }

    void SetTimer()
    {
        // Cancelling the previous source ends its pending delay, so only the latest timer can
        // clear busy.
        _cts?.Cancel();
        _cts = new CancellationTokenSource();

        Task.Run(async () =>
        {
            try
            {
                await Task.Delay(_timer, _cts.Token);

                if (_navCounter > 0)
                {
                    _navCounter = 0;
                    // The delay runs on a pool thread, so the message is sent back on the main
                    // thread.
                    MainThread.BeginInvokeOnMainThread(() => _messenger.Send(new ShellViewModelShouldToggleBusyMessage(this, false)));
                }
            }
            catch(TaskCanceledException)
            {
            }
        });
    }
}
