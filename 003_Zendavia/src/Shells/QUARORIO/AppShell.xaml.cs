/*
 * Shell page that keeps a URL set before it shows and passes it to its view model on appearing,
 * then clears it so it is applied only once.
 */
using Zendavia.Pages.QUARORIO;
using Zendavia.Services;
using Zendavia.ShellViewModels.QUARORIO;
using Zendavia.Shells.Abstractions;

namespace Zendavia.Shells.QUARORIO;

public partial class AppShell : AppShellBase
{
    // Pending navigation target — applied on OnAppearing().
    public string TargetUrl;

    /// <summary>
    /// The cast throws if the base view model is not a ShellViewModel.
    /// </summary>
    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx)
        : base(viewModel, ctx)
    {
        InitializeComponent();
        BindingContext = ViewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A null, empty or whitespace target is skipped and left unchanged.
        if (!string.IsNullOrWhiteSpace(TargetUrl))
        {
            ViewModel.SetUrl(TargetUrl);
            TargetUrl = null;
        }
    }
}
