/*
 * Adds a second command and parameter pair, ViewCommand and ViewParameter, to a
 * SplitFocusContentButton as bindable properties. This class only stores the pair; it also
 * declares the IFocusView and IFocusCommand interfaces.
 */
using System.Windows.Input;
using LormeDor.Focus;
using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

/// <summary>
/// Content button with a primary Command and an optional secondary ViewCommand.
/// </summary>
public class SecondaryActionContentButton : SplitFocusContentButton, IFocusView, IFocusCommand
{
    /// <summary>
    /// ViewCommand has no default value, so it stays null until set, and nothing in this class
    /// invokes it.
    /// </summary>
    public static readonly BindableProperty ViewCommandProperty = BindableProperty.Create(
        nameof(ViewCommand), typeof(ICommand), typeof(SecondaryActionContentButton));

    public static readonly BindableProperty ViewParameterProperty = BindableProperty.Create(
        nameof(ViewParameter), typeof(object), typeof(SecondaryActionContentButton));

    public ICommand? ViewCommand
    {
        get => (ICommand?)GetValue(ViewCommandProperty);
        set => SetValue(ViewCommandProperty, value);
    }

    public object? ViewParameter
    {
        get => GetValue(ViewParameterProperty);
        set => SetValue(ViewParameterProperty, value);
    }
}
