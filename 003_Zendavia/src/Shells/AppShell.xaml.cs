/*
 * Hosts the app shell: it binds to its shell view model, renders pages through the scaled
 * presenter, and shows the version label only while a login page is current, borrowing that page's
 * binding context.
 */
using System.Linq;
using Zendavia.Controls;
using Zendavia.Pages;
using Zendavia.ShellViewModels;
using Zendavia.Shells.Abstractions;
using Zendavia.Services;
using Microsoft.Maui.Controls.Xaml;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Shells;

public partial class AppShell : AppShellBase
{
    public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();

        BindingContext = ViewModel;
        // ScaledPresenter comes from the XAML, so this must follow InitializeComponent.
        Presenter = ScaledPresenter;
    }

    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Drive the login page version label from Shell navigation state instead of page lifecycle.
        if (propertyName != SimpleShell.CurrentPageProperty.PropertyName || VersionLabel is null)
            return;

        var currentLoginPage = CurrentPage as LoginPage;
        // On any other page this becomes null, which detaches the label's bindings.
        VersionLabel.BindingContext = currentLoginPage?.BindingContext;
        VersionLabel.IsVisible = currentLoginPage is not null;
    }
}
