/*
 * Backs a MAUI data template whose layout is declared in XAML.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.DataTemplates.Users.KreatorCards
{
    public partial class KreatorCard : DataTemplate
    {
        public KreatorCard()
        {
            // Loads the companion XAML markup that defines the template's content.
            InitializeComponent();
        }
    }
}
