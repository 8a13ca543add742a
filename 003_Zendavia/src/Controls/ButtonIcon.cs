using CommunityToolkit.Maui.Extensions;
using Zendavia.Extensions;

namespace Zendavia.Controls;

/// <summary>
/// Button showing the image asset named by AssetName (a .png in Resources/Images). With a
/// Flyout set, a click opens that menu over the page, bound to the button's context.
/// </summary>
public class ButtonIcon : Button
{
    public static readonly BindableProperty AssetNameProperty =
        BindableProperty.Create(nameof(AssetName), typeof(string), typeof(ButtonIcon), null, BindingMode.OneWay,
            propertyChanged: (bindable, _, newValue) =>
                ((ButtonIcon)bindable).ImageSource = newValue is string name ? ImageSource.FromFile(name + ".png") : null);

    public static readonly BindableProperty FlyoutProperty =
        BindableProperty.Create(nameof(Flyout), typeof(Menu), typeof(ButtonIcon), null, BindingMode.OneWay);

    public ButtonIcon()
    {
        Clicked += OnClicked;
    }

    public string? AssetName
    {
        get => (string?)GetValue(AssetNameProperty);
        set => SetValue(AssetNameProperty, value);
    }

    public Menu? Flyout
    {
        get => (Menu?)GetValue(FlyoutProperty);
        set => SetValue(FlyoutProperty, value);
    }

    private async void OnClicked(object? sender, EventArgs e)
    {
        // The menu is not in the visual tree, so it takes the button's context before it opens.
        if (Flyout is not { } flyout || this.GetParent<Page>() is not { } page)
            return;

        flyout.BindingContext = BindingContext;
        await page.ShowPopupAsync(flyout);
    }
}
