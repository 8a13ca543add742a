/*
 * Builds the XAML page around an injected view model, passing it to the base page and binding the
 * view to it.
 */
using Zendavia.ViewModels;

namespace Zendavia.Pages;

public partial class AccountTypeSelectionPage : Controls.Layout.CoreContentPage
{
    private readonly AccountTypeSelectionViewModel viewModel;

    public AccountTypeSelectionPage(AccountTypeSelectionViewModel viewModel)
        :base(viewModel)
    {
        InitializeComponent();
        
        // Set after InitializeComponent, so the loaded XAML bindings resolve against this view
        // model.
        BindingContext = viewModel;
        this.viewModel = viewModel;
    }

}
