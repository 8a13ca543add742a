/*
 * Builds a confirmation overlay for deleting an item, entirely in code. A titled panel names the
 * item through Identifier, shows the expected text from NameCheck and asks the user to type it
 * into an entry. The entry's text flows two-way into NameEntered, and its change callback enables
 * the Delete button only when the typed text matches NameCheck exactly. The constructor reads
 * colors and styles from the application resources before BuildPage assembles the visual tree,
 * because BuildPage assigns those values to the controls. A transparent full-size button lies
 * under the panel and, like the Cancel button, runs CancelCommand, so tapping outside the panel
 * acts as Cancel.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Views;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.CustomControls;

/// <summary>
/// The host supplies NameCheck, Identifier and both commands through bindings and reads the user's
/// typed text back through NameEntered.
/// </summary>
public class CustomExtraConfirmationPopup : ContentView
{
    // Bindable Properties for user input and button commands
    public static readonly BindableProperty NameEnteredProperty =
        BindableProperty.Create(nameof(NameEntered), typeof(string), typeof(CustomExtraConfirmationPopup), null, BindingMode.OneWay, propertyChanged: OnNameEnteredChanged);

    /// <summary>
    /// The text the user must type to unlock Delete, shown in CheckLabel through a binding. It has
    /// no change callback, so a new value affects the button only at the next NameEntered change.
    /// </summary>
    public static readonly BindableProperty NameCheckProperty =
        BindableProperty.Create(nameof(NameCheck), typeof(string), typeof(CustomExtraConfirmationPopup), null);

    /// <summary>
    /// A change re-formats the two explanatory labels through OnIdentifierChanged.
    /// </summary>
    public static readonly BindableProperty IdentifierProperty =
        BindableProperty.Create(nameof(Identifier), typeof(string), typeof(CustomExtraConfirmationPopup), null, BindingMode.OneWay, propertyChanged: OnIdentifierChanged);

    /// <summary>
    /// Bound both to CancelButton and to the full-page backdrop button.
    /// </summary>
    public static readonly BindableProperty CancelCommandProperty =
        BindableProperty.Create(nameof(CancelCommand), typeof(ICommand), typeof(CustomExtraConfirmationPopup), null);

    /// <summary>
    /// Bound to DeleteButton, which starts disabled.
    /// </summary>
    public static readonly BindableProperty DeleteCommandProperty =
        BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(CustomExtraConfirmationPopup), null);

    // Public Properties
    public string NameEntered
    {
        get => (string)GetValue(NameEnteredProperty);
        set => SetValue(NameEnteredProperty, value);
    }

    public string NameCheck
    {
        get => (string)GetValue(NameCheckProperty);
        set => SetValue(NameCheckProperty, value);
    }

    public string Identifier
    {
        get => (string)GetValue(IdentifierProperty);
        set => SetValue(IdentifierProperty, value);
    }

    public ICommand CancelCommand
    {
        get => (ICommand)GetValue(CancelCommandProperty);
        set => SetValue(CancelCommandProperty, value);
    }

    public ICommand DeleteCommand
    {
        get => (ICommand)GetValue(DeleteCommandProperty);
        set => SetValue(DeleteCommandProperty, value);
    }

    // Private Controls
    private Label ConfirmationLabel { get; set; }
    private Grid TopGrid { get; set; }
    private Label IdentifierLabel { get; set; }
    private Label EnterLabel { get; set; }
    private Label CheckLabel { get; set; }
    private Entry NameEntry { get; set; }
    private Button DeleteButton { get; set; }
    private Button CancelButton { get; set; }
    private HorizontalStackLayout ButtonStack { get; set; }
    private VerticalStackLayout BottomStack { get; set; }
    private VerticalStackLayout ContentStack { get; set; }
    private Border ContentBorder { get; set; }
    /// <summary>
    /// A transparent backdrop button that fills the grid behind the panel and catches taps outside
    /// it.
    /// </summary>
    private Button FullPageButton { get; set; }
    private Grid FullGrid { get; set; }
    /// <summary>
    /// Looked up by key in the constructor; stays null when the key is absent or holds something
    /// other than a Style.
    /// </summary>
    private Style GenericButtonPlain { get; set; }
    private Style GenericButtonAccent { get; set; }
    private Style EditorButtonAccent { get; set; }

    /// <summary>
    /// Same lookup pattern as the styles; a missing or non-Color resource leaves these null.
    /// </summary>
    private Color DynamicPrimary { get; set; }
    private Color Surface { get; set; }
    private Color Gray700 { get; set; }

    // Constructor
    public CustomExtraConfirmationPopup()
    {
        // Every control is created before the Application.Current check, so these properties are
        // non-null even when the early return skips BuildPage and leaves Content unset.
        ConfirmationLabel = new();
        TopGrid = new();
        IdentifierLabel = new();
        EnterLabel = new();
        CheckLabel = new();
        NameEntry = new();
        DeleteButton = new();
        CancelButton = new();
        ButtonStack = new();
        BottomStack = new();
        ContentStack = new();
        ContentBorder = new();
        FullPageButton = new();
        FullGrid = new();

        // Without a current application there are no resources to read, and the view ends up with
        // no content.
        if (Application.Current is not { } app) return;

        // The as cast yields null for a value of another type instead of throwing.
        if (app.Resources.TryGetValue("Primary", out var primary))
            DynamicPrimary = primary as Color;

        if (app.Resources.TryGetValue("Surface", out var surface))
            Surface = surface as Color;
        if (app.Resources.TryGetValue("Gray700", out var gray700))
            Gray700 = gray700 as Color;

        if (app.Resources.TryGetValue("GenericButtonPlain", out var genericButtonPlain))
            GenericButtonPlain = genericButtonPlain as Style;
        if (app.Resources.TryGetValue("GenericButtonAccent", out var genericButtonAccent))
            GenericButtonAccent = genericButtonAccent as Style;

        if (app.Resources.TryGetValue("EditorButtonAccent", out var editorButtonAccent))
            EditorButtonAccent = editorButtonAccent as Style;

        // Runs last so the resource-backed colors and styles are already set when they are
        // assigned to controls.
        BuildPage();
    }

    private void BuildPage()
    {
        ConfirmationLabel.Text = Strings.Common_Misc_Confirmation.ToUpper();
        ConfirmationLabel.HorizontalOptions = LayoutOptions.Center;
        ConfirmationLabel.FontFamily = "MontyMedium";
        ConfirmationLabel.VerticalOptions = LayoutOptions.Center;
        ConfirmationLabel.FontSize = 24;

        TopGrid.HeightRequest = 40;
        TopGrid.BackgroundColor = Gray700;
        TopGrid.Children.Add(ConfirmationLabel);

        // Identifier is normally still null here because bindings apply after construction.
        // string.Format renders a null argument as empty, and OnIdentifierChanged rewrites this
        // text once a value arrives.
        IdentifierLabel.Text = string.Format(Strings.Common_Misc_ConfirmDeleteFmt, Identifier);
        IdentifierLabel.FontFamily = "MontyMedium";
        IdentifierLabel.FontSize = 16;

        CheckLabel.FontFamily = "MontyMedium";
        CheckLabel.FontSize = 16;
        CheckLabel.TextColor = DynamicPrimary;
        CheckLabel.HorizontalOptions = LayoutOptions.Center;
        // Mirrors NameCheck so the user sees the exact text to type.
        CheckLabel.SetBinding(
            Label.TextProperty,
            new Binding { Source = this, Path = nameof(NameCheck), Mode = BindingMode.Default });

        EnterLabel.Text = string.Format(Strings.Common_Misc_EnterNameToDeleteFmt, Identifier);
        EnterLabel.FontFamily = "MontyMedium";
        EnterLabel.FontSize = 16;
        EnterLabel.WidthRequest = 300;
        EnterLabel.MaxLines = 2;
        EnterLabel.HorizontalOptions = LayoutOptions.Center;
        EnterLabel.HorizontalTextAlignment = TextAlignment.Center;

        // Default mode on Entry.Text means two-way, so each keystroke writes NameEntered and
        // triggers OnNameEnteredChanged.
        NameEntry.SetBinding(
            Entry.TextProperty,
            new Binding { Source = this, Path = nameof(NameEntered), Mode = BindingMode.Default });
        NameEntry.WidthRequest = 400;
        NameEntry.BackgroundColor = Gray700;
        // Uses the entry style from the application resources when present; otherwise the entry
        // keeps its default look apart from the width and background set above.
        if (App.Current.Resources.TryGetValue("EditorEntryPlain", out var editorEntryPlain))
            NameEntry.Style = editorEntryPlain as Style;

        DeleteButton.Text = Strings.Common_Actions_Delete;
        DeleteButton.Style = EditorButtonAccent;
        DeleteButton.SetBinding(
            Button.CommandProperty,
            new Binding { Source = this, Path = nameof(DeleteCommand), Mode = BindingMode.Default });
        // Starts disabled; only OnNameEnteredChanged turns it on, after a match.
        DeleteButton.IsEnabled = false;

        CancelButton.Text = Strings.Common_Actions_Cancel;
        CancelButton.Style = GenericButtonPlain;
        CancelButton.SetBinding(
            Button.CommandProperty,
            new Binding { Source = this, Path = nameof(CancelCommand), Mode = BindingMode.Default });

        // Delete is placed first (left), Cancel second.
        ButtonStack.Children.Add(DeleteButton);
        ButtonStack.Children.Add(CancelButton);
        ButtonStack.HorizontalOptions = LayoutOptions.Center;
        ButtonStack.Spacing = 25;
        ButtonStack.Margin = new Thickness(0, 20, 0, 0);

        BottomStack.Children.Add(IdentifierLabel);
        BottomStack.Children.Add(CheckLabel);
        BottomStack.Children.Add(EnterLabel);
        BottomStack.Children.Add(NameEntry);
        BottomStack.Children.Add(ButtonStack);
        BottomStack.VerticalOptions = LayoutOptions.Center;
        BottomStack.HorizontalOptions = LayoutOptions.Center;
        BottomStack.Spacing = 20;
        BottomStack.Margin = new Thickness(0, 15, 0, 0);

        ContentStack.BackgroundColor = Surface;
        ContentStack.Children.Add(TopGrid);
        ContentStack.Children.Add(BottomStack);

        ContentBorder.Stroke = DynamicPrimary;
        ContentBorder.StrokeThickness = 1;
        ContentBorder.Content = ContentStack;
        // ZIndex 1 draws the panel above FullPageButton, which is added later with the default
        // ZIndex of 0. Taps inside the panel therefore reach its controls rather than the
        // backdrop.
        ContentBorder.ZIndex = 1;
        ContentBorder.HorizontalOptions = LayoutOptions.Center;
        ContentBorder.VerticalOptions = LayoutOptions.Center;
        ContentBorder.HeightRequest = 350;
        ContentBorder.WidthRequest = 500;

        FullPageButton.BackgroundColor = Colors.Transparent;
        // Backdrop taps run the same CancelCommand as the Cancel button.
        FullPageButton.SetBinding(
            Button.CommandProperty,
            new Binding { Source = this, Path = nameof(CancelCommand), Mode = BindingMode.Default });
        FullPageButton.HorizontalOptions = LayoutOptions.Fill;
        FullPageButton.VerticalOptions = LayoutOptions.Fill;
        FullPageButton.BorderWidth = 0;

        FullGrid.HorizontalOptions = LayoutOptions.Fill;
        FullGrid.VerticalOptions = LayoutOptions.Fill;
        FullGrid.BackgroundColor = Colors.Transparent;
        FullGrid.Children.Add(ContentBorder);
        FullGrid.Children.Add(FullPageButton);

        // The grid holding the panel and the backdrop becomes the whole content of the view.
        Content = FullGrid;
    }

    /// <summary>
    /// Uses C# string equality, which is ordinal and case-sensitive. With NameCheck "Alpha", typing
    /// "alph" leaves Delete disabled, "Alpha" enables it, and "alpha" leaves it disabled.
    /// </summary>
    private static void OnNameEnteredChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var me = (CustomExtraConfirmationPopup)bindable;
        // The comparison runs only for non-empty input; for empty or null text the button's
        // enabled state is not touched here.
        if (!string.IsNullOrEmpty(me.NameEntered))
        {
            me.DeleteButton.IsEnabled = me.NameCheck == me.NameEntered;
        }
    }
    private static void OnIdentifierChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var me = (CustomExtraConfirmationPopup)bindable;
        // Both labels are re-formatted from the same Identifier value so they name the same item.
        me.IdentifierLabel.Text = string.Format(Strings.Common_Misc_ConfirmDeleteFmt, me.Identifier);
        me.EnterLabel.Text = string.Format(Strings.Common_Misc_EnterNameToDeleteFmt, me.Identifier);

    }
}
