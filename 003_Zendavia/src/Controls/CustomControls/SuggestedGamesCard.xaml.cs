/*
 * Defines a card control built on ContentButton that loads its XAML layout and exposes a read-only
 * bindable IsDecorated flag.
 */
using Microsoft.Maui.Controls;
using Zendavia.Models.Stores;

namespace Zendavia.Controls.CustomControls;

public partial class SuggestedGamesCard : ContentButton
{
    public SuggestedGamesCard()
    {
        InitializeComponent();
    }

    public bool IsDecorated
    {
        get => (bool)GetValue(IsDecoratedProperty);
        // Setting goes through the private key, so outside code can read the flag but not set it.
        private set => SetValue(IsDecoratedPropertyKey, value);
    }

    /// <summary>
    /// Starts false, and OneWayToSource pushes changes out to a bound source rather than reading
    /// from it.
    /// </summary>
    private static readonly BindablePropertyKey IsDecoratedPropertyKey = BindableProperty.CreateReadOnly(
        nameof(IsDecorated),
        typeof(bool),
        typeof(SuggestedGamesCard),
        false,
        BindingMode.OneWayToSource);

    public static readonly BindableProperty IsDecoratedProperty = IsDecoratedPropertyKey.BindableProperty;
}
