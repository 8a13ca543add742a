/*
 * Builds a delete-confirmation overlay entirely in code: a bordered card with a title bar, a
 * message built from Identifier, and Delete and Cancel buttons. The constructor first creates the
 * child controls and reads colors and button styles from the application resources, then BuildPage
 * assembles them into the tree. The buttons' commands are bound to this view's own DeleteCommand
 * and CancelCommand properties. A transparent button filling the whole grid sits behind the card,
 * so a tap outside the card runs CancelCommand.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace Zendavia.Controls.CustomControls;

public class CustomConfirmationPopup : ContentView
{
    #region "Properties"
    public string Identifier
    {
        get => (string)GetValue(IdentifierProperty);
        set => SetValue(IdentifierProperty, value);
    }

    /// <summary>
    /// Changing Identifier fires OnIdentifierChanged, which rewrites the message label; one-way
    /// mode means the control never pushes the value back to its binding source.
    /// </summary>
    public static readonly BindableProperty IdentifierProperty =
        BindableProperty.Create(
            nameof(Identifier),
            typeof(string),
            typeof(CustomConfirmationPopup),
            default(string),
            BindingMode.OneWay,
            propertyChanged: OnIdentifierChanged);

    /// <summary>
    /// Reformats the message on each change, replacing the text BuildPage set while Identifier was
    /// still null and inserted nothing.
    /// </summary>
    private static void OnIdentifierChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var popup = (CustomConfirmationPopup)bindable;
        popup.IdentifierLabel.Text = string.Format(Zendavia.Resources.Strings.Strings.Common_Misc_ConfirmDeleteFmt, popup.Identifier);
    }

    public ICommand CancelCommand
    {
        get => (ICommand)GetValue(CancelCommandProperty);
        set => SetValue(CancelCommandProperty, value);
    }

    /// <summary>
    /// Null by default, so Cancel and taps outside the card do nothing until a command is bound.
    /// </summary>
    public static readonly BindableProperty CancelCommandProperty =
        BindableProperty.Create(
            nameof(CancelCommand),
            typeof(ICommand),
            typeof(CustomConfirmationPopup),
            default(ICommand),
            BindingMode.OneWay);

    public ICommand DeleteCommand
    {
        get => (ICommand)GetValue(DeleteCommandProperty);
        set => SetValue(DeleteCommandProperty, value);
    }

    /// <summary>
    /// Null by default, so the Delete button does nothing until a command is bound.
    /// </summary>
    public static readonly BindableProperty DeleteCommandProperty =
        BindableProperty.Create(
            nameof(DeleteCommand),
            typeof(ICommand),
            typeof(CustomConfirmationPopup),
            default(ICommand),
            BindingMode.OneWay);
    #endregion

    #region "Controls"
    /// <summary>
    /// These controls are created once in the constructor and stay private to the view; the Style
    /// and Color members hold values copied from application resources.
    /// </summary>
    Label ConfirmationLabel { get; set; }
    Grid TopGrid {get; set;}
    Label IdentifierLabel { get; set; }
    Button DeleteButton { get; set; }
    Button CancelButton { get; set; }
    HorizontalStackLayout ButtonStack { get; set; }
    VerticalStackLayout BottomStack { get; set; }
    VerticalStackLayout ContentStack { get; set; }
    Border ContentBorder { get; set; }
    Button FullPageButton { get; set; }
    Grid FullGrid { get; set; }
    Style GenericButtonPlain { get; set; }
    Style GenericButtonAccent { get; set; }
    Color DynamicPrimary { get; set; }
    Color Surface { get; set; }
    Color Gray700 { get; set; }
    #endregion

    #region "Constructor"
    public CustomConfirmationPopup()
    {
        ConfirmationLabel = new Label();
        TopGrid = new Grid();
        IdentifierLabel = new Label();
        DeleteButton = new Button();
        CancelButton = new Button();
        ButtonStack = new HorizontalStackLayout();
        BottomStack = new VerticalStackLayout();
        ContentStack = new VerticalStackLayout();
        ContentBorder = new Border();
        FullPageButton = new Button();
        FullGrid = new Grid();
        
        // Each lookup leaves its member null if the key is missing or, through the "as" cast, if
        // the value has another type; BuildPage then assigns that null, so the control keeps its
        // default color or style.
        if (App.Current.Resources.TryGetValue("Primary", out var primaryValue))
            DynamicPrimary = primaryValue as Color;
        if (App.Current.Resources.TryGetValue("Surface", out var surfaceValue))
            Surface = surfaceValue as Color;
        if (App.Current.Resources.TryGetValue("Gray700", out var gray700Value))
            Gray700 = gray700Value as Color;
        if (App.Current.Resources.TryGetValue("GenericButtonPlain", out var plValue))
            GenericButtonPlain = plValue as Style;
        if (App.Current.Resources.TryGetValue("GenericButtonAccent", out var accValue))
            GenericButtonAccent = accValue as Style;
        
        // Must run after the resource lookups, because BuildPage reads the colors and styles they
        // set.
        BuildPage();
    }
    #endregion

    #region "Build Page"
    private void BuildPage()
    {
        // ConfirmationLabel
        ConfirmationLabel.Text = Zendavia.Resources.Strings.Strings.Common_Misc_Confirmation;
        ConfirmationLabel.HorizontalOptions = LayoutOptions.Center;
        ConfirmationLabel.FontFamily = "MontyMedium";
        ConfirmationLabel.VerticalOptions = LayoutOptions.Center;
        ConfirmationLabel.FontSize = 24;
        
        // TopGrid
        TopGrid.HeightRequest = 40;
        TopGrid.BackgroundColor = Gray700;
        TopGrid.Children.Add(ConfirmationLabel);

        // IdentifierLabel
        IdentifierLabel.Text = string.Format(Zendavia.Resources.Strings.Strings.Common_Misc_ConfirmDeleteFmt, Identifier);
        IdentifierLabel.FontFamily = "MontyMedium";
        IdentifierLabel.FontSize = 18;

        // DeleteButton
        DeleteButton.Text = Zendavia.Resources.Strings.Strings.Common_Actions_Delete.ToUpper();
        DeleteButton.Style = GenericButtonAccent;
        // Binding to this view, rather than copying the command once, lets DeleteCommand be
        // assigned or replaced after construction and still reach the button.
        DeleteButton.SetBinding(Button.CommandProperty, new Binding
        {
            Source = this,
            Path = nameof(DeleteCommand),
            Mode = BindingMode.Default
        });
        // Gives UI automation a fixed identifier for finding the button.
        DeleteButton.AutomationId = "Delete_Popup_Btn";

        // CancelButton
        CancelButton.Text = Zendavia.Resources.Strings.Strings.Common_Actions_Cancel.ToUpper();
        CancelButton.Style = GenericButtonPlain;
        // Same binding approach as the Delete button, so a CancelCommand set later is picked up.
        CancelButton.SetBinding(Button.CommandProperty, new Binding
        {
            Source = this,
            Path = nameof(CancelCommand),
            Mode = BindingMode.Default
        });
        CancelButton.AutomationId = "Cancel_Popup_Btn";

        // ButtonStack
        ButtonStack.Spacing = 20;
        ButtonStack.Children.Add(DeleteButton);
        ButtonStack.Children.Add(CancelButton);
        ButtonStack.HorizontalOptions = LayoutOptions.Center;

        // BottomStack
        BottomStack.Children.Add(IdentifierLabel);
        BottomStack.Children.Add(ButtonStack);
        BottomStack.VerticalOptions = LayoutOptions.Center;
        BottomStack.HorizontalOptions = LayoutOptions.Center;
        // The 30-unit top margin separates the message from the title bar, and a spacing of 50
        // separates the message from the buttons.
        BottomStack.Margin = new Thickness(0, 30, 0, 0);
        BottomStack.Spacing = 50;

        // ContentStack
        ContentStack.BackgroundColor = Surface;
        ContentStack.Children.Add(TopGrid);
        ContentStack.Children.Add(BottomStack);

        // ContentBorder
        ContentBorder.Stroke = DynamicPrimary;
        ContentBorder.StrokeThickness = 1;
        ContentBorder.Content = ContentStack;
        // FullPageButton is added to the same grid cell after this border and would otherwise be
        // drawn on top of it, intercepting taps meant for Delete and Cancel; ZIndex 1 keeps the
        // card above it.
        ContentBorder.ZIndex = 1;
        ContentBorder.HorizontalOptions = LayoutOptions.Center;
        ContentBorder.VerticalOptions = LayoutOptions.Center;
        // The card is requested at 600 units wide, and its height may range from 200 to 400.
        ContentBorder.MaximumHeightRequest = 400;
        ContentBorder.MinimumHeightRequest = 200;
        ContentBorder.WidthRequest = 600;
        
        // FullPageButton — used to overlay the whole screen so that
        // no area of the screen behind the popup can be clicked
        // once the popup has been opened
        FullPageButton.BackgroundColor = Colors.Transparent;
        // Shares CancelCommand with the Cancel button, so tapping outside the card dismisses it
        // the same way.
        FullPageButton.SetBinding(Button.CommandProperty, new Binding
        {
            Source = this,
            Path = nameof(CancelCommand),
            Mode = BindingMode.Default
        });
        FullPageButton.HorizontalOptions = LayoutOptions.Fill;
        FullPageButton.VerticalOptions = LayoutOptions.Fill;
        FullPageButton.BorderWidth = 0;
        
        // FullGrid
        FullGrid.HorizontalOptions = LayoutOptions.Fill;
        FullGrid.VerticalOptions = LayoutOptions.Fill;
        FullGrid.BackgroundColor = Colors.Transparent;
        // Both children fill the same single cell; adding the border first and relying on its
        // ZIndex puts the card above the overlay button.
        FullGrid.Children.Add(ContentBorder);
        FullGrid.Children.Add(FullPageButton);

        Content = FullGrid;
    }
    #endregion
}
