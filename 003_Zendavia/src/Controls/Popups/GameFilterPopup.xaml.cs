/*
 * Shows a popup that its view model closes: the constructor binds the view model and subscribes to
 * its CloseSignaled event, so raising that event runs CloseAsync.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui.Views;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Constants;
using Zendavia.ViewModels;
using Zendavia.Models.Stubs;
using Zendavia.Shared.Domain;
using Mapster;
using Microsoft.Maui.Controls;
using WinRT;

namespace Zendavia.Controls.Popups;

public partial class GameFilterPopup : ZendaviaPopup
{
    public GameFilterPopup(GameFilterPopupViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        viewModel.CloseSignaled += ClosePopup;
    }

    //this method will be called by the viewmodel to close the popup
    public async void ClosePopup()
    {
        try
        {
            // In an async void method, an exception that is not caught here would escape to the
            // synchronization context, which could crash the app.
            await CloseAsync();
        }
        catch (Exception)
        {
        }
    }
}
