/*
 * Code-behind for a MAUI data template whose layout is defined in XAML.
 */
namespace Zendavia.Templates.DataTemplates.Users.KreatorCards
{
    public partial class KreatorsInCartCard : global::Microsoft.Maui.Controls.DataTemplate
    {
        public KreatorsInCartCard()
        {
            // Applies the paired XAML markup; without this call the template's defined content is
            // never loaded.
            InitializeComponent();
        }
    }
}
