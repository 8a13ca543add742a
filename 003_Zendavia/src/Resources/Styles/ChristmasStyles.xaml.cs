using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Resources.Styles;

[XamlFilePath("Resources\\Styles\\ChristmasStyles.xaml")]
public partial class ChristmasStyles : ResourceDictionary {
    /// <summary>
    /// Must be called so the XAML-defined styles populate this dictionary.
    /// </summary>
    public ChristmasStyles() {
        InitializeComponent();
    }
}
