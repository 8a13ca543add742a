using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    /// <summary>
    /// The view model is supplied by the caller and also passed to the base page.
    /// </summary>
    public TransferPage(TransferViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so XAML bindings resolve against this view model.
        BindingContext = viewModel;
    }
}
