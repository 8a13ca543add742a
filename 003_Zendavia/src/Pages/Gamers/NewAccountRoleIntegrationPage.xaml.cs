using System;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.Pages.Gamers;

/// <summary>
/// A page that handles onboarding users in the integration flow of connecting their accounts via third party integrations
/// </summary>
public partial class NewAccountRoleIntegrationPage
{
    /// <summary>
    /// The view model
    /// </summary>
    private readonly NewAccountRoleIntegrationViewModel _viewModel;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewModel">The view model</param>
    public NewAccountRoleIntegrationPage(NewAccountRoleIntegrationViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();

        BindingContext = _viewModel = viewModel;

        HandlerChanged += HandleHandlerChanged;
    }

    /// <summary>
    /// Invoked when the page is navigated to
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Subscribing here and unsubscribing in OnDisappearing keeps exactly one handler attached
        // while the page is visible, so a message is never handled twice after repeated
        // navigation.
        IntegrationWebView.MessageReceived += HandleMessageReceived;
    }

    /// <summary>
    /// Invoked when the page is navigated away from
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        IntegrationWebView.MessageReceived -= HandleMessageReceived;
    }

    /// <summary>
    /// Handles messages recieved by webview
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="args">Message arguments</param>
    private void HandleMessageReceived(object? sender, JavascriptMessageEventArgs args)
    {
        // Payloads other than the three listed strings are ignored.
        switch (args.Payload)
        {
            case "integration-success":
                MainThread.BeginInvokeOnMainThread(() => _viewModel.IntegrationSuccess());
                break;
            case "integration-failure":
                MainThread.BeginInvokeOnMainThread(() => _viewModel.IntegrationFailure());
                break;
            case "integration-started":
                // Runs on whatever thread raised the message, unlike the other cases, which are
                // posted to the main thread.
                _viewModel.IntegrationStarted();
                break;
        }
    }

    /// <summary>
    /// Executes when the HandlerChanged event is raised.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event arguments</param>
    private void HandleHandlerChanged(object? sender, EventArgs e)
    {
        // HandlerChanged also fires when the page first gets its handler. Only a null handler
        // means the page is being torn down.
        if (Handler is not null) return;
        // Disconnects the web view's native handler along with the page's, then unsubscribes so
        // this teardown runs only once.
        IntegrationWebView.Handler?.DisconnectHandler();
        HandlerChanged -= HandleHandlerChanged;
    }
}
