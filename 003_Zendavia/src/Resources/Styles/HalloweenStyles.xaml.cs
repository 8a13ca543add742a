/*
 * Backs a MAUI resource dictionary whose entries come from its paired XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Resources.Styles;

public partial class HalloweenStyles : ResourceDictionary
{
    public HalloweenStyles()
    {
        // Loads the XAML entries; without this call the dictionary stays empty.
        InitializeComponent();
    }
}
