/*
 * Builds a compiled XAML page and binds it to the injected view model, which is also handed to the
 * base page and kept privately.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RoleChoicePage : CoreContentPage
{
    private readonly RoleChoiceViewModel viewModel;

    public RoleChoicePage(RoleChoiceViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent, so XAML bindings resolve against this view model.
        BindingContext = viewModel;
        this.viewModel = viewModel;
    }
}
