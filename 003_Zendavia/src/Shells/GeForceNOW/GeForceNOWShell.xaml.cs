/*
 * Code-behind for a MAUI shell page that passes its typed view model to the base shell, binds the
 * page to it, and brightens an image while the pointer hovers over it.
 */
using System;
using Zendavia.ShellViewModels.GeForceNOW;
using Zendavia.Services;
using Zendavia.Shells.Abstractions;
using Zendavia.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Shells.GeForceNOW;

public partial class GeForceNOWShell : AppShellBase
{
    public GeForceNOWShellViewModel ViewModel => (GeForceNOWShellViewModel)base.ViewModel;

    public GeForceNOWShell(GeForceNOWShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();

        // XAML bindings on this page resolve against the view model.
        BindingContext = ViewModel;
    }

    private void OnPointerEntered(object sender, EventArgs e)
    {
        HoverableImage.Opacity = 1;
    }

    private void OnPointerExited(object sender, EventArgs e)
    {
        // At 0.1 the image stays faintly visible rather than hidden.
        HoverableImage.Opacity = 0.1;
    }
}
