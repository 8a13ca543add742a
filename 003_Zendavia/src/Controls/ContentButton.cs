/*
 * Presents arbitrary content as a clickable button. It only stores bindable state: the command and
 * its parameter, a controller-focus flag and a content alignment for each axis.
 * ContentButtonHandler reads Command, CommandParameter, IsEnabled, Content and both alignments and
 * maps them onto a WinUI Button.
 */
using System.Windows.Input;
using LormeDor.Focus;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;

namespace Zendavia.Controls;

/// <summary>
/// Alignment of the content hosted inside a <see cref="ContentButton"/>.
/// </summary>
public enum ContentButtonAlignment
{
    /// <summary>
    /// Default is not mapped to its own native value; the handler's switches send it to Center on
    /// both axes.
    /// </summary>
    Default,
    Start,
    Center,
    End,
    Fill
}

public class ContentButton : ContentView, IVisualStateHost
{
    public ContentButton()
    {
        // Transparent background so WinUI routes pointer events to this element.
        // If Background is null, panel cells have no hit surface and dead zones appear.
        Background = Colors.Transparent;
    }

    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand), typeof(ContentButton));

    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter), typeof(object), typeof(ContentButton));

    public static readonly BindableProperty IsControllerFocusedProperty = BindableProperty.Create(
        nameof(IsControllerFocused), typeof(bool), typeof(ContentButton), false);

    /// <summary>
    /// Both alignment properties default to Center, so a button that sets neither centers its
    /// content, matching what Default produces.
    /// </summary>
    public static readonly BindableProperty HorizontalContentAlignmentProperty = BindableProperty.Create(
        nameof(HorizontalContentAlignment), typeof(ContentButtonAlignment), typeof(ContentButton), defaultValue: ContentButtonAlignment.Center);

    public static readonly BindableProperty VerticalContentAlignmentProperty = BindableProperty.Create(
        nameof(VerticalContentAlignment), typeof(ContentButtonAlignment), typeof(ContentButton), defaultValue: ContentButtonAlignment.Center);

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    /// <summary>
    /// The new modifier hides an inherited member of the same name, so code typed as ContentButton
    /// reads and writes this bindable value instead.
    /// </summary>
    public new bool IsControllerFocused
    {
        get => (bool)GetValue(IsControllerFocusedProperty);
        set => SetValue(IsControllerFocusedProperty, value);
    }

    public ContentButtonAlignment HorizontalContentAlignment
    {
        get => (ContentButtonAlignment)GetValue(HorizontalContentAlignmentProperty);
        set => SetValue(HorizontalContentAlignmentProperty, value);
    }

    public ContentButtonAlignment VerticalContentAlignment
    {
        get => (ContentButtonAlignment)GetValue(VerticalContentAlignmentProperty);
        set => SetValue(VerticalContentAlignmentProperty, value);
    }

    /// <summary>
    /// CascadeVisualStates is fixed at true and cannot be changed, while
    /// AllowVisualStatePassthrough is a plain auto-property rather than a BindableProperty, so it
    /// can be set in code or XAML but cannot be a binding target.
    /// </summary>
    public bool CascadeVisualStates => true;

    public bool AllowVisualStatePassthrough { get; set; }
}
