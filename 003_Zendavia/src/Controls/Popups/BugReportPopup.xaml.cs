using System.Windows.Input;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.Logging;

using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Controls.Popups;

/// <summary>
/// Popup for users to report bugs or issues with a description
/// </summary>
public partial class BugReportPopup : ZendaviaPopup<string>
{
    #region Commands
    public ICommand CancelCommand { get; }
    public ICommand SubmitCommand { get; }
    #endregion

    private readonly BugReportPopupViewModel _viewModel;
    private readonly ILogger<BugReportPopup> _logger;

    /// <summary>
    /// Passes the ViewModel and Logger to this page upon construction
    /// </summary>
    /// <param name="viewModel">The DI passed ViewModel</param>
    /// <param name="logger">The DI passed Logger</param>
    public BugReportPopup(BugReportPopupViewModel viewModel, ILogger<BugReportPopup> logger)
    {
        _logger = logger;

        // The commands are get-only and raise no change notification, so they must exist before
        // InitializeComponent resolves the XAML bindings to CancelCommand and SubmitCommand.
        CancelCommand = new Command(OnCancel);
        SubmitCommand = new Command(OnSubmit);

        InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;
    }

    /// <summary>
    /// Closes the popup without submitting
    /// </summary>
    private async void OnCancel()
    {
        // This is async void, so an uncaught exception here would escape to the UI thread.
        // Failures are logged instead.
        try
        {
            // An empty string tells the caller the user cancelled, so a submitted report is never
            // empty.
            await this.CloseAsync("");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to cancel bug report popup");
        }
    }

    /// <summary>
    /// Closes the popup and returns the description text to the caller
    /// </summary>
    private async void OnSubmit()
    {
        try
        {
            var description = DescriptionEditor.Text;
            // Blank or whitespace-only text leaves the popup open rather than closing it.
            if (string.IsNullOrWhiteSpace(description))
                return;

            await this.CloseAsync(description);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to submit bug report popup");
        }
    }
}
