/*
 * Popup that binds to itself so its XAML can use ClosePopupCommand, which closes the popup
 * asynchronously.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Zendavia.Controls.Popups;

public partial class MaximumProfilesReachedPopup : ZendaviaPopup
{
    public ICommand ClosePopupCommand { get; }

    public MaximumProfilesReachedPopup()
    {
        InitializeComponent();
        ClosePopupCommand = new AsyncRelayCommand(async () =>
        {
            await CloseAsync();
        });
        // Set after the command is assigned, since this plain property raises no change
        // notification for bindings.
        BindingContext = this;
    }
}
