/*
 * A reusable view whose layout comes from its compiled XAML and whose data arrives through four
 * bindable properties: a collection of game sources, the currently selected source, a click
 * command and a boolean flag. Every property is registered with two-way binding, so a value the
 * control sets on itself is pushed back to whatever it is bound to.
 */
namespace Zendavia.Controls.CustomControls;

using System.Collections.ObjectModel;
using System.Windows.Input;
using Models.Accounts.Inventories;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectableGameSourceControl : ContentView
{   
    /// <summary>
    /// Defaults to false, so the flag reads false until a binding or setter supplies a value.
    /// </summary>
    public static readonly BindableProperty ManySourcesProperty =
        BindableProperty.Create(
            nameof(ManySources),
            typeof(bool),
            typeof(SelectableGameSourceControl),
            false,
            BindingMode.TwoWay);

    public bool ManySources
    {
        get => (bool)GetValue(ManySourcesProperty);
        set => SetValue(ManySourcesProperty, value);
    }
    
    /// <summary>
    /// Defaults to null, so code reading SelectedSource must allow for no selection.
    /// </summary>
    public static readonly BindableProperty SelectedSourceProperty =
        BindableProperty.Create(
            nameof(SelectedSource),
            typeof(InventoryGameSource),
            typeof(SelectableGameSourceControl),
            null,
            BindingMode.TwoWay);

    public InventoryGameSource SelectedSource
    {
        get => (InventoryGameSource)GetValue(SelectedSourceProperty);
        set => SetValue(SelectedSourceProperty, value);
    }
    
    public SelectableGameSourceControl()
    {
        // Builds the elements declared in the XAML; they don't exist until this call has run.
        InitializeComponent();
    }
    
    /// <summary>
    /// Defaults to null, so Source holds no collection until one is bound or assigned.
    /// </summary>
    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source),
            typeof(ObservableCollection<InventoryGameSource>),
            typeof(SelectableGameSourceControl),
            null,
            BindingMode.TwoWay);
    
    public ObservableCollection<InventoryGameSource> Source
    {
        get => (ObservableCollection<InventoryGameSource>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    /// <summary>
    /// Defaults to null; the command is supplied from outside the control rather than created here.
    /// </summary>
    public static readonly BindableProperty SourceClickedProperty =
        BindableProperty.Create(nameof(SourceClicked),
            typeof(ICommand),
            typeof(SelectableGameSourceControl),
            null,
            BindingMode.TwoWay);

    public ICommand SourceClicked
    {
        get => (ICommand) GetValue(SourceClickedProperty);
        set => SetValue(SourceClickedProperty, value);
    }
}
