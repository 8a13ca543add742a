/*
 * MAUI DataTemplate whose content is defined in its paired XAML.
 */
namespace Zendavia.Templates.DataTemplates.Stores
{
    public partial class StoreOrganizationCardTemplate : global::Microsoft.Maui.Controls.DataTemplate
    {
        public StoreOrganizationCardTemplate()
        {
            // Builds the XAML-declared template content.
            InitializeComponent();
        }
    }
}
