/*
 * A MAUI content view that exposes an inventory game, a command and a source-selector flag as
 * bindable properties a host page can bind. Its earmark button toggles that flag.
 */
using System.Windows.Input;
using Zendavia.Models.Accounts.Inventories;
using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

public partial class LibraryCard : ContentView
{
    public static readonly BindableProperty ItemProperty =
        BindableProperty.Create(
            nameof(Item),
            typeof(InventoryGame),
            typeof(LibraryCard)
        );

    public static readonly BindableProperty SourceCommandProperty =
       BindableProperty.Create(
           nameof(SourceCommand),
           typeof(ICommand),
           typeof(LibraryCard)
       );

    /// <summary>
    /// Defaults to false, so the first press of the earmark button sets it to true.
    /// </summary>
    public static readonly BindableProperty ShowSourceSelectorProperty =
    BindableProperty.Create(
        nameof(ShowSourceSelector),
        typeof(bool),
        typeof(LibraryCard),
        false
    );

    public LibraryCard()
    {
        InitializeComponent();
        // Set after InitializeComponent, since that call creates EarmarkButton; before it the
        // field is null.
        EarmarkButton.Command = new Command(() =>
        {
            // Going through the property setter means SetValue notifies any binding on
            // ShowSourceSelector.
            ShowSourceSelector = !ShowSourceSelector;
        });
    }

    public InventoryGame Item
    {
        get => (InventoryGame)GetValue(ItemProperty);
        set => SetValue(ItemProperty, value);
    }

    public ICommand SourceCommand
    {
        get => (ICommand)GetValue(SourceCommandProperty);
        set => SetValue(SourceCommandProperty, value);
    }

    public bool ShowSourceSelector
    {
        get => (bool)GetValue(ShowSourceSelectorProperty);
        set => SetValue(ShowSourceSelectorProperty, value);
    }
}
