/*
 * A flyout entry button that exposes its title, width, item and check state as two-way bindable
 * properties, and derives a root-level checked flag from them. Whenever IsChecked or StackDepth
 * changes, a property-changed callback recomputes IsRootAndChecked, which outside code can read or
 * bind to but only this class sets. The constructor applies a skin-specific flag and binds the
 * button's command parameter to Item, so a command receives the current item.
 */
using Zendavia.Centers;

namespace Zendavia.Controls;

public partial class CustomNormalFlyout : ContentButton
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(
            nameof(Title), typeof(string), typeof(CustomNormalFlyout), null, BindingMode.TwoWay);

    public static readonly BindableProperty FlyoutWidthProperty =
        BindableProperty.Create(
            nameof(FlyoutWidth), typeof(double), typeof(CustomNormalFlyout), null, BindingMode.TwoWay);

    public static readonly BindableProperty ItemProperty =
        BindableProperty.Create(
            nameof(Item), typeof(SolrelioFlyoutItem), typeof(CustomNormalFlyout), null, BindingMode.TwoWay);

    /// <summary>
    /// Changes here and to StackDepth both call RecomputeState, so IsRootAndChecked stays in step
    /// whichever of the two changes last.
    /// </summary>
    public static readonly BindableProperty IsCheckedProperty =
        BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CustomNormalFlyout), false, BindingMode.TwoWay,
            propertyChanged: (a, _, _) => ((CustomNormalFlyout)a).RecomputeState());

    public static readonly BindableProperty StackDepthProperty =
        BindableProperty.Create(nameof(StackDepth), typeof(int), typeof(CustomNormalFlyout), 0, BindingMode.TwoWay,
            propertyChanged: (a, _, _) => ((CustomNormalFlyout)a).RecomputeState());

    /// <summary>
    /// Output only: its setter is private and RecomputeState is its only writer, so values pushed
    /// through a two-way binding do not come from this class.
    /// </summary>
    public static readonly BindableProperty IsRootAndCheckedProperty =
        BindableProperty.Create(
            nameof(IsRootAndChecked), typeof(bool), typeof(CustomNormalFlyout), false, BindingMode.TwoWay);

    public static readonly BindableProperty IxmeliaProperty =
        BindableProperty.Create(
            nameof(Ixmelia), typeof(bool), typeof(CustomNormalFlyout), false, BindingMode.TwoWay);

    public CustomNormalFlyout()
    {
        InitializeComponent();
        //Apply skins!
        if (AppearanceCenter.ActiveSkin?.Name == "axel")
        {
            // If no skin is active, the null-conditional yields null, the comparison is false and
            // Ixmelia keeps its default of false.
            Ixmelia = true;
        }

        // The binding source is this control rather than the BindingContext, so replacing Item
        // updates the command parameter with no further code.
        this.SetBinding(CommandParameterProperty, new Binding(nameof(Item), source: this));
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public double FlyoutWidth
    {
        get => (double)GetValue(FlyoutWidthProperty);
        set => SetValue(FlyoutWidthProperty, value);
    }

    public SolrelioFlyoutItem Item
    {
        get => (SolrelioFlyoutItem)GetValue(ItemProperty);
        set => SetValue(ItemProperty, value);
    }

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    public int StackDepth
    {
        get => (int)GetValue(StackDepthProperty);
        set => SetValue(StackDepthProperty, value);
    }

    public bool IsRootAndChecked
    {
        get => (bool)GetValue(IsRootAndCheckedProperty);
        private set => SetValue(IsRootAndCheckedProperty, value);
    }

    public bool Ixmelia
    {
        get => (bool)GetValue(IxmeliaProperty);
        set => SetValue(IxmeliaProperty, value);
    }

    /// <summary>
    /// True only at the top level: StackDepth 0 with IsChecked true gives true, while StackDepth 1
    /// gives false even when checked.
    /// </summary>
    private void RecomputeState() => IsRootAndChecked = StackDepth == 0 && IsChecked;

    /// <summary>
    /// Not a bindable property and raises no change notice, so bindings to it will not see later
    /// changes to Ixmelia, IsChecked or StackDepth.
    /// </summary>
    public bool ShowUnderline => Ixmelia && IsChecked && StackDepth == 0;
}
