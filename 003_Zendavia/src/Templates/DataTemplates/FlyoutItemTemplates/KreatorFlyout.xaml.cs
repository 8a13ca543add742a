/*
 * Data template whose content is built from its companion XAML markup by InitializeComponent.
 */
namespace Zendavia.Templates.DataTemplates.FlyoutItemTemplates;

public partial class KreatorFlyout : DataTemplate
{
    public KreatorFlyout()
    {
        InitializeComponent();
    }
}
