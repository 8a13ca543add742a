/*
 * Backs a MAUI resource dictionary whose entries are defined in its paired XAML markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Zendavia.Resources.Styles {
    public partial class FocusableStyles : Microsoft.Maui.Controls.ResourceDictionary {
        public FocusableStyles() {
            // Loads the XAML-declared entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
