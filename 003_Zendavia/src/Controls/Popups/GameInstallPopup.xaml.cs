/*
 * Shows a popup bound to its view model, and closes it whenever the view model raises
 * CloseSignaled.
 */
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Controls.Popups;

[WinRT.GeneratedBindableCustomProperty]
public partial class GameInstallPopup : ZendaviaPopup
{
    public GameInstallPopup(GameInstallPopupViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        viewModel.CloseSignaled += ViewModel_CloseSignaled;
    }

    private async void ViewModel_CloseSignaled()
    {
        // Errors from closing are swallowed because an async void handler cannot hand them back to
        // the view model.
        try { await CloseAsync(); }
        catch { }
    }
}
