/*
 * Code-behind for a DataTemplate whose content is defined in its paired XAML markup.
 */
namespace Zendavia.Templates.DataTemplates.Users;

public partial class AccountSkinsTemplate : DataTemplate {
	public AccountSkinsTemplate () {
		// Loads the paired XAML; without this call the template has no content.
		InitializeComponent ();
	}
}
