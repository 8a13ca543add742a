/*
 * Defines a MAUI DataTemplate whose constructor builds it from its XAML markup.
 */
namespace Zendavia.Templates.DataTemplates.FlyoutItemTemplates;

public partial class HeaderFlyout : global::Microsoft.Maui.Controls.DataTemplate
{
    public HeaderFlyout()
    {
        InitializeComponent();
    }
}
