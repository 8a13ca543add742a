/*
 * Grid-based MAUI view whose layout comes from compiled XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Templates.ContentViews;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Icon : Grid
{
    public Icon()
    {
        // Builds the XAML-defined children.
        InitializeComponent();
    }
}
