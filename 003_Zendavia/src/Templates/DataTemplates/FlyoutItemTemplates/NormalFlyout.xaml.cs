/*
 * A MAUI DataTemplate whose content is defined in its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.DataTemplates.FlyoutItemTemplates;

public partial class NormalFlyout : DataTemplate
{
	public NormalFlyout()
	{
		// Loads that XAML into this template.
		InitializeComponent();
	}
}
