/*
 * A Label with a bindable IsSelectable flag that defaults to true, exposed through the
 * ISelectableLabel interface.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Controls
{
    public partial class SelectableLabel : Label, ISelectableLabel
    {
        public static readonly BindableProperty IsSelectableProperty =
            BindableProperty.Create(nameof(IsSelectable), typeof(bool), typeof(SelectableLabel), true);

        public bool IsSelectable
        {
            get => (bool)GetValue(IsSelectableProperty);
            set => SetValue(IsSelectableProperty, value);
        }
    }
}
