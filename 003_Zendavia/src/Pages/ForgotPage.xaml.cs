using CommunityToolkit.Maui;
using SimpleToolkit.SimpleShell;
using System.Diagnostics.CodeAnalysis;
using Zendavia.Pages.Abstractions;
using WinRT;
using Zendavia.ViewModels;

namespace Zendavia.Pages;
/// <summary>
/// Represents the Forgot Page of the application, which allows users to reset their password or navigate back to the login page.
/// </summary>
public partial class ForgotPage : PageBase
{
    /// <summary>
    /// The view model comes from the caller; the same instance goes to the base page and becomes
    /// the binding context for the XAML bindings.
    /// </summary>
    public ForgotPage( ForgotViewModel viewModel ) : base( viewModel )
    {
        InitializeComponent();
        // Set after InitializeComponent so the compiled bindings against ForgotViewModel resolve
        // on the fully built visual tree.
        BindingContext = viewModel;
    }
}
