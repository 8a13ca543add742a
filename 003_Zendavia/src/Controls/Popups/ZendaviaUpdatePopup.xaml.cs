/*
 * Shows a popup bound to the given view model, which can close the popup by raising its closing
 * signal.
 */
using CommunityToolkit.Maui.Views;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Controls.Popups;

public partial class ZendaviaUpdatePopup : Popup
{
    public ZendaviaUpdatePopup(ZendaviaUpdatePopupViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;

        // Each view-model close request dismisses this popup instance.
        viewModel.SignalClosing += () => CloseAsync();
    }
}
