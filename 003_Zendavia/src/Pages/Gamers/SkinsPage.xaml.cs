/*
 * Builds the skins page from its XAML markup and binds it to the given view model.
 */
namespace Zendavia.Pages.Gamers
{
    public partial class SkinsPage : global::Zendavia.Controls.Layout.CoreContentPage
    {
        public SkinsPage(global::Zendavia.ViewModels.Gamers.SkinsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent, so the controls created from the XAML inherit this
            // view model for their bindings.
            BindingContext = viewModel;
        }
    }
}
