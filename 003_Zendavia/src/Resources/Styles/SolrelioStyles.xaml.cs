/*
 * Builds a MAUI resource dictionary from its companion XAML styles.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Resources.Styles;

public partial class SolrelioStyles : ResourceDictionary
{
    public SolrelioStyles()
    {
        // Without this call the dictionary stays empty.
        InitializeComponent();
    }
}
