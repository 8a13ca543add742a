/*
 * Builds a shell whose base class takes the view model and initialization context, then loads the
 * XAML and binds it to that view model.
 */
using Zendavia.Models.Search.Gamers;
using Zendavia.Pages.Neopets;
using Zendavia.Resources.Strings;
using Zendavia.ShellViewModels.Neopets;
using Zendavia.Shells.Abstractions;
using Zendavia.Services;

namespace Zendavia.Shells.Neopets;

public partial class AppShell : AppShellBase
{
    #region Properties

    /// <summary>
    /// Casts the base view model to ShellViewModel, which is the type the constructor passes to the
    /// base.
    /// </summary>
    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    #endregion

    #region Constructor

    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();
        BindingContext = ViewModel;
    }

    #endregion
}
