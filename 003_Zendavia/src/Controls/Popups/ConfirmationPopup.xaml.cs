/*
 * Popup showing a caller-supplied title and message, closed through a command that markup can bind
 * to.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Views;

namespace Zendavia.Controls.Popups;

public partial class ConfirmationPopup : ZendaviaPopup
{
    public ICommand ClosePopupCommand { get; }

    public ConfirmationPopup(string title, string message)
    {
        InitializeComponent();

        ClosePopupCommand = new Command(OnClose);

        TitleLabel.Text = title;
        MessageLabel.Text = message;
    }

    private async void OnClose()
    {
        // Closing errors are swallowed, because an exception escaping this async void method could
        // crash the app.
        try { await CloseAsync(); }
        catch (Exception) { }
    }
}
