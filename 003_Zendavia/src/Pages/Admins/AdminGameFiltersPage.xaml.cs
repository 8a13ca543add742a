/*
 * Builds the page's XAML, passes the supplied view model to the base constructor, and makes it the
 * binding source.
 */
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins
{
    public partial class AdminGameFiltersPage
    {
        private readonly AdminGameFiltersViewModel viewModel;

        public AdminGameFiltersPage(AdminGameFiltersViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            // Bindings declared in the XAML resolve against this view model.
            BindingContext = viewModel;
            this.viewModel = viewModel;
        }
    }
}
