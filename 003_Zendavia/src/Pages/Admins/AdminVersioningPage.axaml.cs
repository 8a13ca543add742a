/*
 * Builds this page from its compiled XAML and makes the page its own binding context.
 */
using System.Runtime.CompilerServices;
using Zendavia.Api.Client.Clients.Contracts;
using Zendavia.Controls.Forms.Inputs;
using Zendavia.Controls.Forms.Inputs.Model;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Pages.Admins;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AdminVersioningPage : CoreContentPage
{
	public AdminVersioningPage()
	{
		InitializeComponent();
		// XAML bindings without an explicit source then resolve against this page's own
		// properties.
		BindingContext = this;
	}
}
