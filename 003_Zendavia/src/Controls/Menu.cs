using CommunityToolkit.Maui.Views;

namespace Zendavia.Controls;

/// <summary>
/// Popup menu opened by a <see cref="ButtonIcon"/>; ContainerContent is the view it shows.
/// </summary>
public class Menu : Popup
{
    public static readonly BindableProperty ContainerContentProperty =
        BindableProperty.Create(nameof(ContainerContent), typeof(View), typeof(Menu), null, BindingMode.OneWay,
            propertyChanged: (bindable, _, newValue) => ((Menu)bindable).Content = (View?)newValue);

    public View? ContainerContent
    {
        get => (View?)GetValue(ContainerContentProperty);
        set => SetValue(ContainerContentProperty, value);
    }
}
