/*
 * Code-behind whose constructor builds the XAML-declared visual tree, adding no logic of its own.
 */
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Kollections;

namespace Zendavia.Controls;

public partial class ExploreKollectionCard
{
    public ExploreKollectionCard()
    {
        InitializeComponent();
    }
}
