/*
 * Popup that closes with the entered PIN text when submitted, or with an empty string when
 * cancelled.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Extensions;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Controls.Popups;

public partial class RemovePinPopup : ZendaviaPopup<string>
{
    public ICommand CancelCommand { get; }

    public ICommand SubmitCommand { get; }

    public int MaxLength = 6;

    public RemovePinPopup()
    {
        CancelCommand = new Command(OnCancel);
        SubmitCommand = new Command(OnSubmit);
        InitializeComponent();
    }

    private async void OnCancel()
    {
        // Submit never closes with blank text, so an empty result can only mean cancel.
        await CloseAsync(string.Empty);
    }

    private async void OnSubmit()
    {
        try
        {
            var pin = PinEntry.Text;

            // Empty or whitespace input leaves the popup open with no message.
            if (string.IsNullOrWhiteSpace(pin))
                return;

            await CloseAsync(pin);
        }
        catch (Exception)
        {
            // ignored
        }
    }
}
