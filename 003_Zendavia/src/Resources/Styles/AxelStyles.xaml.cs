/*
 * Populates this resource dictionary with styles declared in its paired XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Resources.Styles;

public partial class AxelStyles : ResourceDictionary
{
    public AxelStyles()
    {
        // Without this call, none of the XAML entries are loaded.
        InitializeComponent();
    }
}
