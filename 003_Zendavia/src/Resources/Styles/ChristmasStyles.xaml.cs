/*
 * Code-behind that pairs this resource dictionary with its XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Resources.Styles;

public partial class ChristmasStyles : ResourceDictionary {
    public ChristmasStyles() {
        // Loads the entries defined in the markup into this dictionary.
        InitializeComponent();
    }
}
