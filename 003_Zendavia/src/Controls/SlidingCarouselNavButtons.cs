/*
 * Builds two ContentButtons showing "<" and ">" side by side and registers them as LeftButton and
 * RightButton in the view's own name scope, so they can be found by name without XAML. ButtonWidth
 * and ButtonHeight, both 40 by default, are copied onto both buttons at construction and on every
 * later change.
 */
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Controls;

/// <summary>
/// Default previous/next buttons of a <see cref="SlidingCarouselView"/> header. The carousel finds
/// them by the names "LeftButton" and "RightButton" and gives them their commands.
/// </summary>
public class SlidingCarouselNavButtons : ContentView
{
    public static readonly BindableProperty ButtonWidthProperty = BindableProperty.Create(
        nameof(ButtonWidth), typeof(double), typeof(SlidingCarouselNavButtons), 40d,
        propertyChanged: (bindable, _, _) => ((SlidingCarouselNavButtons)bindable).ApplySize());

    public static readonly BindableProperty ButtonHeightProperty = BindableProperty.Create(
        nameof(ButtonHeight), typeof(double), typeof(SlidingCarouselNavButtons), 40d,
        propertyChanged: (bindable, _, _) => ((SlidingCarouselNavButtons)bindable).ApplySize());

    private readonly ContentButton _leftButton;
    private readonly ContentButton _rightButton;

    public SlidingCarouselNavButtons()
    {
        _leftButton = CreateButton("LeftButton", "<");
        _rightButton = CreateButton("RightButton", ">");

        // RegisterName rejects a duplicate name, so each instance needs its own scope for these
        // fixed names.
        var nameScope = new NameScope();
        NameScope.SetNameScope(this, nameScope);
        ((INameScope)nameScope).RegisterName("LeftButton", _leftButton);
        ((INameScope)nameScope).RegisterName("RightButton", _rightButton);

        Content = new HorizontalStackLayout
        {
            Spacing = 8,
            Children = { _leftButton, _rightButton }
        };
        // Needed because the propertyChanged callbacks run only on a change, and the 40 defaults
        // never trigger them.
        ApplySize();
    }

    public double ButtonWidth
    {
        get => (double)GetValue(ButtonWidthProperty);
        set => SetValue(ButtonWidthProperty, value);
    }

    public double ButtonHeight
    {
        get => (double)GetValue(ButtonHeightProperty);
        set => SetValue(ButtonHeightProperty, value);
    }

    private static ContentButton CreateButton(string automationId, string glyph) => new()
    {
        AutomationId = automationId,
        Content = new Label
        {
            Text = glyph,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        }
    };

    private void ApplySize()
    {
        // The guard skips the work if a size changes while the fields are still null; the call at
        // the end of the constructor then applies the size.
        if (_leftButton is null || _rightButton is null) return;
        foreach (var button in new[] { _leftButton, _rightButton })
        {
            button.WidthRequest = ButtonWidth;
            button.HeightRequest = ButtonHeight;
        }
    }
}
