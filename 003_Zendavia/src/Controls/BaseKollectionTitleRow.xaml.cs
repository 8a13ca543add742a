/*
 * Code-behind for a XAML control; its constructor only loads the control's markup-defined layout.
 */
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Kollections;

namespace Zendavia.Controls;

public partial class BaseKollectionTitleRow
{
    public BaseKollectionTitleRow()
    {
        InitializeComponent();
    }
}
