/*
 * Builds the home page and binds its XAML to the injected view model.
 */
namespace Zendavia.Pages.QUARORIO;

public partial class HomePage : Zendavia.Controls.Layout.CoreContentPage
{
    public HomePage(Zendavia.ViewModels.QUARORIO.HomeViewModel viewModel): base(viewModel)
    {
        this.InitializeComponent();
        // Set after InitializeComponent, so bindings declared in the XAML resolve against this
        // view model.
        this.BindingContext = viewModel;
    }
}
