/*
 * Code-behind for a view that exposes a bindable GamePreview model, so XAML markup or data
 * bindings can hand a preview to the control.
 */
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls;

public partial class GamePreviewControl : ContentView
{
    /// <summary>
    /// Registered with no default value, so GamePreview stays null until it is set or bound.
    /// </summary>
    public static readonly BindableProperty GamePreviewProperty =
        BindableProperty.Create("GamePreview", typeof(Models.GamePreview), typeof(GamePreviewControl));

    public Models.GamePreview GamePreview
    {
        get => (Models.GamePreview)GetValue(GamePreviewProperty);
        set => SetValue(GamePreviewProperty, value);
    }

    public GamePreviewControl()
    {
        // Builds the child elements declared in the paired XAML file.
        InitializeComponent();
    }
}
