/*
 * Builds a MAUI resource dictionary whose entries are loaded from its paired XAML markup on
 * construction.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Resources.Styles;

public partial class IxmeliaStyles : ResourceDictionary
{
    public IxmeliaStyles()
    {
        InitializeComponent();
    }
}
