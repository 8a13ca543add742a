/*
 * Code-behind for a MAUI resource dictionary whose entries are declared in XAML.
 */
using Zendavia.Resources.Styles;

namespace Zendavia.Resources.Styles
{

    public partial class Colors : global::Microsoft.Maui.Controls.ResourceDictionary
    {
        public Colors()
        {
            // Loads the XAML-declared entries into this dictionary.
            InitializeComponent();
        }
    }
}
