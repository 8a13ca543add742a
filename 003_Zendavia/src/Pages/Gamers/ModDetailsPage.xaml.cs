/*
 * Creates the mod details page from its XAML, handing the view model to the base page and also
 * making it the binding context.
 */
#pragma warning disable
using Zendavia.ViewModels.Gamers;
using System.Runtime.CompilerServices;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Zendavia.Controls.Layout;

using Microsoft.Maui.Controls.Shapes;
using SimpleToolkit.SimpleShell;
using Zendavia.Controls;

namespace Zendavia.Pages.Gamers;

public partial class ModDetailsPage : CoreContentPage
{
    public ModDetailsPage(ModDetailsViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();

        // Runs after InitializeComponent, so the bindings declared in XAML are already built when
        // they get this view model.
        BindingContext = viewModel;
    }
}
