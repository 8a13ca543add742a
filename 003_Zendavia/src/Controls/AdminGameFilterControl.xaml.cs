/*
 * Code-behind for a XAML-defined ContentButton that only loads its markup.
 */
using Zendavia.Filtering;

using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

public partial class AdminGameFilterControl : ContentButton
{
    public AdminGameFilterControl()
    {
        // Builds the elements declared in the paired XAML file.
        InitializeComponent();
    }
}
