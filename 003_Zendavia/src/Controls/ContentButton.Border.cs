using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace Zendavia.Controls;

/// <summary>
/// Alignment of the content hosted inside a <see cref="ContentButton"/>.
/// </summary>
public enum ContentButtonAlignment
{
    Default,
    Start,
    Center,
    End,
    Fill
}

/// <summary>
/// A rounded, clickable button that hosts any MAUI content inside and exposes
/// a <see cref="ICommand"/>.
/// </summary>
public sealed class ContentButton : Border
{
    #region Bindable Properties

    /// <summary>
    /// The command is stored as a bindable property so it can be set through XAML bindings.
    /// </summary>
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
            nameof(Command),
            typeof(ICommand),
            typeof(ContentButton));

    /// <summary>
    /// This value is passed to the command when it runs.
    /// </summary>
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(
            nameof(CommandParameter),
            typeof(object),
            typeof(ContentButton));

    #endregion

    #region Public API

    /// <summary>Command executed when the button is tapped.</summary>
    public ICommand? Command
    {
        // Returns null when no command has been bound.
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    /// <summary>Optional parameter passed to <see cref="Command"/>.</summary>
    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    #endregion
}
