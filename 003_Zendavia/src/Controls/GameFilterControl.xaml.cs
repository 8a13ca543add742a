using CommunityToolkit.Mvvm.Input;
using Zendavia.Converters;
using Zendavia.Filtering;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Dtos.v1.Accounts;
using LormeDor.Focus;
using System.Windows.Input;

namespace Zendavia.Controls;

/// <summary>
/// Provides a visually distinct filter button that supports focus and interaction cues, intended for managing filter
/// selections in UI scenarios such as search or data filtering workflows.
/// </summary>
/// <remarks>GameFilterControl extends SplitFocusContentButton and is designed for use in applications that need
/// accessible, keyboard-friendly filter controls. The control displays a delete action and can be bound to an
/// underlying filter object, making it suitable for dynamic filter lists or customizable filter panels.
/// Activating the control's view command invokes the delete action.</remarks>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GameFilterControl : SplitFocusContentButton, IFocusView, IFocusCommand
{
    public static readonly BindableProperty FilterProperty = BindableProperty.Create(nameof(Filter), typeof(SavedFilterBinding), typeof(GameFilterControl));
    public SavedFilterBinding Filter
    {
        get => (SavedFilterBinding)GetValue(FilterProperty);
        set => SetValue(FilterProperty, value);
    }

    /// <summary>
    /// Builds a new Command on every read, so callers that compare or cache the instance get a
    /// different object each time. Running it presses the trash button: it executes the button's
    /// bound delete command with the button's parameter, and does nothing if no command is bound or
    /// it cannot execute.
    /// </summary>
    public ICommand ViewCommand => new Command(() =>
    {
        if (TrashButton?.Command is ICommand cmd && cmd.CanExecute(TrashButton?.CommandParameter))
        {
            cmd.Execute(TrashButton?.CommandParameter);
        }
    });

    /// <summary>
    /// Always null; ViewCommand ignores its parameter and uses the trash button's own.
    /// </summary>
    public object ViewParameter => null;

    public GameFilterControl()
    {
        InitializeComponent();
        // Set in code after InitializeComponent because TrashButton exists only then. The source
        // is this control, not the binding context, so the trash button shows only while the
        // overlay is visible.
        TrashButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsOverlayVisible), BindingMode.Default, source: this));
    }
}
