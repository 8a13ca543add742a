/*
 * Shell that passes its view model and initialization context to the base shell, then binds XAML
 * to that same view model.
 */
using Zendavia.Pages.Ixtelin;
using Zendavia.ShellViewModels.Ixtelin;

namespace Zendavia.Shells.Ixtelin;

public partial class AppShell : Abstractions.AppShellBase
{
    /// <summary>
    /// Casts the base view model to ShellViewModel, the type the constructor requires.
    /// </summary>
    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    public AppShell(ShellViewModel viewModel, Services.ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
