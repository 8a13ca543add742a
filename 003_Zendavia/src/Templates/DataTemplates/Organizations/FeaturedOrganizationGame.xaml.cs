/*
 * Code-behind for a MAUI DataTemplate whose constructor loads the content defined in its paired
 * XAML.
 */
namespace Zendavia.Templates.DataTemplates.Organizations;

public partial class FeaturedOrganizationGame:global::Microsoft.Maui.Controls.DataTemplate
{
public FeaturedOrganizationGame()
{
InitializeComponent();
}
}
