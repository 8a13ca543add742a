/*
 * Shows library filter controls bound to the supplied view model and wires the exit button to
 * close the popup asynchronously.
 */
using CommunityToolkit.Mvvm.Input;

using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Selectables;
using Zendavia.ViewModels.Library;

namespace Zendavia.Controls.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LibraryFilterPopup : ZendaviaPopup
{
    public LibraryFilterPopup(LibraryFilterViewModel viewModel)
    {
        InitializeComponent();
        
        BindingContext = viewModel;
        
        // Set after InitializeComponent, because the ExitButton field is only assigned once the
        // XAML has been loaded.
        ExitButton.Command = new Command(async () => await CloseAsync());
    }
}
