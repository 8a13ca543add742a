/*
 * Content view that sets its control template from its own resources according to the active
 * skin's name, and exposes a command and a button text as bindable properties.
 */
using System.Windows.Input;

using Zendavia.Centers;

namespace Zendavia.Controls.CustomControls;

public partial class CustomThemedButton : ContentView
{
    public CustomThemedButton()
    {
        this.InitializeComponent();
        // Must come after InitializeComponent, since the template lookup reads this.Resources,
        // which the XAML fills.
        this.UpdateTemplate();
    }

    private void UpdateTemplate()
    {
        // A null skin or any name other than luna or axel falls through to DefaultTemplate.
        this.ControlTemplate = AppearanceCenter.ActiveSkin?.Name switch
        {
            "luna" => (ControlTemplate)this.Resources["LunaTemplate"],
            "axel" => (ControlTemplate)this.Resources["AxelTemplate"],
            _ => (ControlTemplate)this.Resources["DefaultTemplate"],
        };
    }

    /// <summary>
    /// No default value is given, so the command stays null until it is set.
    /// </summary>
    public static readonly BindableProperty ClickedCommandProperty
        = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(CustomThemedButton));

    public ICommand ClickedCommand
    {
        get => (ICommand)GetValue(ClickedCommandProperty);
        set => this.SetValue(ClickedCommandProperty, value);
    }

    /// <summary>
    /// Defaults to an empty string rather than null.
    /// </summary>
    public static readonly BindableProperty ButtonTextProperty
        = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(CustomThemedButton), string.Empty);

    public string ButtonText
    {
        get => (string)GetValue(ButtonTextProperty);
        set => this.SetValue(ButtonTextProperty, value);
    }
}
