/*
 * Code-behind for a MAUI data template whose content is declared in paired XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Templates.DataTemplates.Admins
{
    public partial class FeaturedGame : global::Microsoft.Maui.Controls.DataTemplate
    {
        public FeaturedGame()
        {
            // Builds the template content from the XAML markup.
            this.InitializeComponent();
        }
    }
}
