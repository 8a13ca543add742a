/*
 * Bool-result popup that closes when its view model raises CloseRequested and passes the flag to
 * the waiting close of ZendaviaPopup<T>. Close failures are swallowed because the handler is async
 * void.
 */
using CommunityToolkit.Maui.Views;
using Zendavia.ViewModels.Popups;
using Zendavia.Windowing;
using Windows.Foundation;

namespace Zendavia.Controls.Popups;

public partial class ZendaviaPlusCancelationPopup : ZendaviaPopup<bool>
{
    public ZendaviaPlusCancelationPopup(ZendaviaPlusCancelationPopupViewModel viewModel)
    {
        InitializeComponent();
        this.BindingContext = viewModel;

        viewModel.CloseRequested += OnCloseRequested;
    }

    private async void OnCloseRequested(bool result)
    {
        try
        {
            await CloseAsync(result);
        }
        catch
        {
            // Intentionally swallowed
        }
    }
}
