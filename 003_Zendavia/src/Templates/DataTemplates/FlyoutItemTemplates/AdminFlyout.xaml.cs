/*
 * Defines a MAUI DataTemplate whose content is loaded from its paired XAML when constructed.
 */
namespace Zendavia.Templates.DataTemplates.FlyoutItemTemplates {
    public partial class AdminFlyout : global::Microsoft.Maui.Controls.DataTemplate {
        public AdminFlyout() {
            this.InitializeComponent();
        }
    }
}
