/*
 * Adds two command-and-parameter pairs, ViewCommand and OptionsCommand, to ContentButton. Each
 * pair is backed by a bindable property, so XAML bindings and styles can set them like any other
 * MAUI property. The class itself only stores these values and does not execute either command.
 */
using System.Windows.Input;

namespace Zendavia.Controls;

public class MFKContentButton : ContentButton
{
    /// <summary>
    /// Empty constructor; all state this class adds lives in the bindable properties below.
    /// </summary>
    public MFKContentButton()
    {
    }

    /// <summary>
    /// Registered without a default value, so ViewCommand reads as null until it is set or bound;
    /// the getter's cast passes that null through.
    /// </summary>
    public static readonly BindableProperty ViewCommandProperty  = BindableProperty.Create("ViewCommand", typeof(ICommand), typeof(MFKContentButton));
    /// <summary>
    /// ViewCommand-Bindung.
    /// </summary>
    public ICommand ViewCommand
    {
        get { return (ICommand)GetValue(ViewCommandProperty); }
        set { SetValue(ViewCommandProperty, value); }
    }

    /// <summary>
    /// Typed as object, so any value can be bound as the parameter; it defaults to null.
    /// </summary>
    public static readonly BindableProperty ViewCommandParameterProperty = BindableProperty.Create("ViewCommandParameter", typeof(object), typeof(MFKContentButton));
    public object ViewCommandParameter
    {
        get { return GetValue(ViewCommandParameterProperty); }
        set { SetValue(ViewCommandParameterProperty, value); }
    }

    public static readonly BindableProperty OptionsCommandProperty = BindableProperty.Create("OptionsCommand", typeof(ICommand), typeof(MFKContentButton));
    /// <summary>
    /// Options-Command-Bindung.
    /// </summary>
    public ICommand OptionsCommand
    {
        get { return (ICommand)GetValue(OptionsCommandProperty); }
        set { SetValue(OptionsCommandProperty, value); }
    }

    public static readonly BindableProperty OptionsCommandParameterProperty = BindableProperty.Create("OptionsCommandParameter", typeof(object), typeof(MFKContentButton));
    /// <summary>
    /// Options-Command-Parameter-Bindung.
    /// </summary>
    public object OptionsCommandParameter
    {
        get { return GetValue(OptionsCommandParameterProperty); }
        set { SetValue(OptionsCommandParameterProperty, value); }
    }
}
