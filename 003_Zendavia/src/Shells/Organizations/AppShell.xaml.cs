/*
 * Shell that recolors its cart image to match whether the shell view model reports cart items. The
 * constructor binds the view model, applies the first coloring, then subscribes to property
 * changes, so later changes to HasCartItems recolor the image again.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls;
using Zendavia.Pages.Organizations;
using Zendavia.Resources.Strings;
using Zendavia.Shells.Abstractions;
using Zendavia.Templates.ContentViews;
using Zendavia.ShellViewModels.Organizations;
using Zendavia.Services;
using Microsoft.Extensions.DependencyInjection;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Velopack;

namespace Zendavia.Shells.Organizations;

public partial class AppShell : AppShellBase
{
    /// <summary>
    /// The cast throws if the base view model is not a ShellViewModel.
    /// </summary>
    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();
        // Must be set before UpdateCartIcon, which reads BindingContext rather than ViewModel.
        BindingContext = ViewModel;

        if (ViewModel is { } vm)
        {
            UpdateCartIcon();
            vm.PropertyChanged += OnViewModelPropertyChanged;
        }
    }

    private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Other property changes are ignored.
        if (e.PropertyName == nameof(ShellViewModel.HasCartItems))
        {
            UpdateCartIcon();
        }
    }

    private void UpdateCartIcon()
    {
        if (BindingContext is ShellViewModel vm)
        {
            if (vm.HasCartItems)
            {
                // If "Primary" is absent, the tint keeps its previous value while the default
                // still turns white.
                if (Resources.TryGetValue("Primary", out var primaryRes) && primaryRes is Color primary)
                {
                    CartImage.TintColor = primary;
                }
                CartImage.DefaultColor = Colors.White;
            }
            else
            {
                // If "Gray500" is absent, both colors stay as last set, such as a primary tint
                // after the cart empties.
                if (Resources.TryGetValue("Gray500", out var grayRes) && grayRes is Color gray)
                {
                    CartImage.TintColor = gray;
                    CartImage.DefaultColor = gray;
                }
            }
        }
    }
}
