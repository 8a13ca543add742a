/*
 * XAML data template whose constructor only loads its paired markup through InitializeComponent.
 */
using Zendavia.Models;

namespace Zendavia.Templates.DataTemplates.Users.KreatorCards;

public partial class KreatorsJoinCard : DataTemplate
{
    public KreatorsJoinCard()
    {
        InitializeComponent();
    }
}
