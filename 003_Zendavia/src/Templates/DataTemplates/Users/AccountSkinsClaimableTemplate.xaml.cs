/*
 * Data template whose visual layout comes from its paired XAML markup.
 */
namespace Zendavia.Templates.DataTemplates.Users;

using Microsoft.Maui.Controls;

public partial class AccountSkinsClaimableTemplate : global::Microsoft.Maui.Controls.DataTemplate
{
	public AccountSkinsClaimableTemplate()
	{
		// Loads that XAML-declared content; without it the template stays empty.
		this.InitializeComponent();
	}
}
