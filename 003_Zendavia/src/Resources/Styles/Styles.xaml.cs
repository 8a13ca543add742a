/*
 * Code-behind that joins a MAUI resource dictionary to its XAML markup.
 */
namespace Zendavia.Resources.Styles;

public partial class Styles : global::Microsoft.Maui.Controls.ResourceDictionary
{
    /// <summary>
    /// InitializeComponent fills the dictionary with entries declared in XAML.
    /// </summary>
    public Styles() => InitializeComponent();
}
