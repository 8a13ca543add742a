/*
 * MAUI DataTemplate code-behind; its constructor calls InitializeComponent to load the paired XAML
 * markup.
 */
namespace Zendavia.Templates.DataTemplates.Stores;

public partial class SuggestedStoreFilterTemplate:global::Microsoft.Maui.Controls.DataTemplate
{
public SuggestedStoreFilterTemplate()
{
InitializeComponent();
}
}
