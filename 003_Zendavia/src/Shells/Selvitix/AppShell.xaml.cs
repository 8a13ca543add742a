/*
 * Code-behind for a shell page that passes its view model and context to a shared base class, then
 * binds the page to that view model.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Services;
using Zendavia.ShellViewModels.Selvitix;

namespace Zendavia.Shells.Selvitix;

public partial class AppShell : Zendavia.Shells.Abstractions.AppShellBase
{
    /// <summary>
    /// Hides the base property with a cast to ShellViewModel, which throws InvalidCastException if
    /// the base holds another type.
    /// </summary>
    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;
    
    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();
        BindingContext = ViewModel;
    }
}
