/*
 * Builds a MAUI resource dictionary whose entries come from its XAML.
 */
using Microsoft.Maui.Controls;
namespace Zendavia.Resources.Styles
{
    public partial class GeForceNOWStyles : ResourceDictionary
    {
        public GeForceNOWStyles()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
