/*
 * Supplies KaiQueryPage's parameterless constructor, which builds the page from its XAML markup
 * via InitializeComponent.
 */
using Zendavia.Models.Admins;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : Controls.Layout.CoreContentPage
{
    public KaiQueryPage()
    {
        InitializeComponent();
    }
}
