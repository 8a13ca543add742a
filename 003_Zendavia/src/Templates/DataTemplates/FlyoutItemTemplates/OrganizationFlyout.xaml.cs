/*
 * A DataTemplate subclass whose content comes from its paired XAML markup.
 */
namespace Zendavia.Templates.DataTemplates.FlyoutItemTemplates;

public partial class OrganizationFlyout : DataTemplate
{
	/// <summary>
	/// InitializeComponent loads that markup; without it the template stays empty.
	/// </summary>
	public OrganizationFlyout() => InitializeComponent();
}
