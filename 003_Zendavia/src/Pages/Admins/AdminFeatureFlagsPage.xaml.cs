using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminFeatureFlagsPage : CoreContentPage
{
    public AdminFeatureFlagsPage(AdminFeatureFlagsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    // A flag's switch stands in the flag's own row; its change is saved through the page's view model.
    void OnFeatureFlagToggled(object? sender, ToggledEventArgs e) =>
        ((AdminFeatureFlagsViewModel)BindingContext).ToggleFeatureFlagCommand.Execute(((BindableObject)sender!).BindingContext);
}
