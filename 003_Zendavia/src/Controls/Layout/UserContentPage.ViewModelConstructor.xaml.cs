/*
 * Creates the page from a view model, loading its XAML markup before the view model is attached.
 */
namespace Zendavia.Controls.Layout;

using Zendavia.Extensions;

using Pages.Abstractions;

using ViewModels;

public partial class UserContentPage : PageBase
{
    public UserContentPage(
        UserContentViewModel viewModel)
    {
        this.InitializeComponent();
        // Runs after InitializeComponent, so the elements declared in XAML already exist when the
        // view model is attached.
        this.InitializeWithBinding(viewModel);
    }
}
