/*
 * Admin page code-behind that binds its view model and passes a game picked from a list to that
 * view model's primary-selection command.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
    public AdminVersioningPage(AdminVersioningViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // The selection handler reads the view model back from here.
        BindingContext = viewModel;
    }

    private void PrimarySelection_OnSelectionChanged(object? sender, SelectedItemChangedEventArgs e)
    {
        // The game picked in the search results becomes the primary game.
        if (e.SelectedItem is AdminGame game && BindingContext is AdminVersioningViewModel viewModel)
        {
            // Any other item type is ignored.
            viewModel.SelectPrimaryCommand.Execute(game);
        }
    }
}
