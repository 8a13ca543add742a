/*
 * Builds the cloud shell: the view model goes to the base class, the XAML loads, and the same view
 * model becomes the binding source.
 */
using Zendavia.Services;
using Zendavia.ShellViewModels.XboxCloud;
using Zendavia.Shells.Abstractions;

namespace Zendavia.Shells.XboxCloud;

/// <summary>
///     XboxCloud App Shell
/// </summary>
public partial class AppShell
    : AppShellBase
{
    /// <summary>
    /// An explicit cast, so it throws if the base property holds another type.
    /// </summary>
    public ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    public AppShell(
        ShellViewModel viewModel,
        ShellInitializationContext ctx)
        : base(viewModel, ctx)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
