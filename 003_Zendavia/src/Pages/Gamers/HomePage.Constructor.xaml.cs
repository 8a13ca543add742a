/*
 * Builds the home page around a HomeViewModel passed to the base page, bound as context, and kept
 * in a field so each appearance asks it to refresh.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.ViewModels.Gamers;

using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    public HomePage(HomeViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so XAML children inherit it.
        BindingContext = viewModel;
        this.viewModel = viewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, not just the first.
        viewModel.Refresh();
    }
}
