
namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : Zendavia.Controls.Layout.CoreContentPage
{
    public AdminProductBuildPage(Zendavia.ViewModels.Admins.AdminProductBuildViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        // The item templates are set in code after InitializeComponent, once the named layouts
        // exist.
        BindableLayout.SetItemTemplate(GamesLayout, CreateGameTemplate());
        BindableLayout.SetItemTemplate(ProductBuildsLayout, new DataTemplate(new BuildRowTemplate().LoadDataTemplate));
    }
}
