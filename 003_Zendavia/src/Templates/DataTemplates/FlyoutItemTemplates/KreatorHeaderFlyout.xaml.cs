/*
 * Code-behind that builds a DataTemplate from its paired XAML markup.
 */
namespace Zendavia.Templates.DataTemplates.FlyoutItemTemplates;

public partial class KreatorHeaderFlyout : DataTemplate
{
    public KreatorHeaderFlyout()
    {
        // Loads the XAML-defined content; without it the template has none.
        InitializeComponent();
    }
}
