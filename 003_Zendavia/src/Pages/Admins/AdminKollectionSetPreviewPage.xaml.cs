/*
 * Builds the page's XAML-defined layout and binds it to the view model, which is also passed to
 * the base page.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminKollectionSetPreviewPage : CoreContentPage
{
    public AdminKollectionSetPreviewPage(AdminKollectionSetPreviewViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // XAML bindings resolve against this view model.
        BindingContext = viewModel;
    }
}
