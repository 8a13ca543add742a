using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Controls.Popups;

public partial class ActionConfirmationPopup : ZendaviaPopup<bool>
{
    /// <summary>
    /// Set by the first press so later presses are ignored unless closing fails.
    /// </summary>
    private bool _handled;

    public ActionConfirmationPopup(string title, string message)
    {
        InitializeComponent();

        TitleLabel.Text = title;
        MessageLabel.Text = message;

        // Each button routes through CompleteAsync; only Confirm passes true.
        ConfirmButton.Command = new Command(async () => await CompleteAsync(true));
        CancelButton.Command = new Command(async () => await CompleteAsync(false));
        CloseButton.Command = new Command(async () => await CompleteAsync(false));
    }

    private async Task CompleteAsync(bool confirmed)
    {
        // Repeat presses end here once a choice is under way.
        if (_handled)
            return;

        _handled = true;

        ConfirmButton.IsEnabled = false;
        CancelButton.IsEnabled = false;
        CloseButton.IsEnabled = false;

        try
        {
            await CloseAsync(confirmed);
        }
        catch (Exception)
        {
            // If closing throws, flag and buttons are reset so the user can choose again; the
            // exception is swallowed.
            _handled = false;

            ConfirmButton.IsEnabled = true;
            CancelButton.IsEnabled = true;
            CloseButton.IsEnabled = true;
        }
    }
}
