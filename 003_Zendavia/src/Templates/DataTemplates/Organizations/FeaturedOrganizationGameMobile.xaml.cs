/*
 * A MAUI data template whose constructor builds its content from the paired XAML.
 */
namespace Zendavia.Templates.DataTemplates.Organizations
{
	public partial class FeaturedOrganizationGameMobile : global::Microsoft.Maui.Controls.DataTemplate
	{
		public FeaturedOrganizationGameMobile()
		{
			InitializeComponent();
		}
	}
}
