/*
 * Draws a ContentButton on Windows as a WinUI Button stripped of its own chrome. The handler
 * creates that button, then the Mapper sends each property change of the view through a static Map
 * method. Click is routed to OnClick, which runs the view's Command. Content is turned into a
 * native element through ToPlatform with the handler's MauiContext. The alignment enum is
 * translated by two switches, and ConnectHandler stores the handler in the button's Tag.
 */
using LormeDor.Focus;
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using XamlButton = Microsoft.UI.Xaml.Controls.Button;

namespace Zendavia.Controls;

public class ContentButtonHandler : ViewHandler<ContentButton, XamlButton>
{
    public ContentButtonHandler() : base(Mapper)
    {
    }

    /// <summary>
    /// The Mapper starts from ViewMapper so the base view properties still map. Both command keys
    /// share MapCommand, and both alignment keys share MapContentAlignment, which rewrites both
    /// axes on every change.
    /// </summary>
    public static readonly IPropertyMapper<ContentButton, ContentButtonHandler> Mapper = new PropertyMapper<ContentButton,
        ContentButtonHandler>(ViewMapper)
    {
        [nameof(ContentButton.Command)] = MapCommand,
        [nameof(ContentButton.CommandParameter)] = MapCommand,
        [nameof(ContentButton.Content)] = MapContent,
        [nameof(ContentButton.IsEnabled)] = MapEnabled,
        [nameof(ContentButton.HorizontalContentAlignment)] = MapContentAlignment,
        [nameof(ContentButton.VerticalContentAlignment)] = MapContentAlignment,
    };

    protected override XamlButton CreatePlatformView()
    {
        // Border, padding, margin and minimum sizes are zeroed so the button takes the size of its
        // content and draws nothing of its own; UseSystemFocusVisuals false removes the system
        // focus rectangle.
        XamlButton button = new()
        {
            IsTabStop = true,
            HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Stretch,
            VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Stretch,
            BorderBrush = null,
            // Transparent background ensures WinRT hit-tests all corners of the
            // button bounds, not just the visually painted content area.
            // Without this, each cell has small unreachable dead zones at the top
            // and right edges — WinRT skips content-free corner pixels.
            Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                Windows.UI.Color.FromArgb(0, 0, 0, 0)),
            BorderThickness = new Microsoft.UI.Xaml.Thickness(0),
            Padding = new Microsoft.UI.Xaml.Thickness(0),
            Margin = new Microsoft.UI.Xaml.Thickness(0),
            MinHeight = 0,
            MinWidth = 0,
            UseSystemFocusVisuals = false
        };
        button.UseSystemFocusVisuals = false;
        return button;
    }

    protected override void ConnectHandler(XamlButton platformView)
    {
        base.ConnectHandler(platformView);

        // keep a backref to the cross-platform handler
        platformView.Tag ??= this;
    }

    /// <summary>
    /// A disabled WinUI Button raises no Click, so while IsEnabled is false OnClick never runs.
    /// </summary>
    static void MapEnabled(ContentButtonHandler h, ContentButton v) =>
        h.PlatformView.IsEnabled = v.IsEnabled;

    static void MapCommand(ContentButtonHandler h, ContentButton v)
    {
        if (h.PlatformView is null) return;
        // MapCommand fires on every command/parameter change; keep at most one Click–OnClick
        // handler connected (never stack duplicates).
        h.PlatformView.Click -= h.OnClick;
        // With a null Command no handler stays connected, so clicks do nothing. Setting Command to
        // null later removes the handler added before.
        if (v.Command is not null)
            h.PlatformView.Click += h.OnClick;
    }

    static void MapContentAlignment(ContentButtonHandler h, ContentButton v)
    {
        UpdateContentAlignment(h.PlatformView, v);
    }

    static void UpdateContentAlignment(XamlButton? platformView, ContentButton? view)
    {
        // The guard lets the alignment map run safely before the platform view exists or after the
        // view is gone.
        if (platformView is null || view is null)
            return;

        platformView.HorizontalContentAlignment = ToHorizontalAlignment(view.HorizontalContentAlignment);
        platformView.VerticalContentAlignment = ToVerticalAlignment(view.VerticalContentAlignment);
    }

    /// <summary>
    /// Start and End map to Left and Right. Default, and any value outside the enum, falls to
    /// Center, and the vertical switch below does the same.
    /// </summary>
    static Microsoft.UI.Xaml.HorizontalAlignment ToHorizontalAlignment(ContentButtonAlignment alignment) =>
        alignment switch
        {
            ContentButtonAlignment.Start => Microsoft.UI.Xaml.HorizontalAlignment.Left,
            ContentButtonAlignment.Center => Microsoft.UI.Xaml.HorizontalAlignment.Center,
            ContentButtonAlignment.End => Microsoft.UI.Xaml.HorizontalAlignment.Right,
            ContentButtonAlignment.Fill => Microsoft.UI.Xaml.HorizontalAlignment.Stretch,
            _ => Microsoft.UI.Xaml.HorizontalAlignment.Center
        };

    static Microsoft.UI.Xaml.VerticalAlignment ToVerticalAlignment(ContentButtonAlignment alignment) =>
        alignment switch
        {
            ContentButtonAlignment.Start => Microsoft.UI.Xaml.VerticalAlignment.Top,
            ContentButtonAlignment.Center => Microsoft.UI.Xaml.VerticalAlignment.Center,
            ContentButtonAlignment.End => Microsoft.UI.Xaml.VerticalAlignment.Bottom,
            ContentButtonAlignment.Fill => Microsoft.UI.Xaml.VerticalAlignment.Stretch,
            _ => Microsoft.UI.Xaml.VerticalAlignment.Center
        };

    void OnClick(object s, RoutedEventArgs e)
    {
        // The command and its parameter are read from VirtualView on each click, so a rebound
        // Command takes effect at once. CanExecute is checked with the current parameter every
        // time.
        if (VirtualView?.Command is { } cmd && cmd.CanExecute(VirtualView.CommandParameter))
            cmd.Execute(VirtualView.CommandParameter);
    }

    static void MapContent(ContentButtonHandler h, ContentButton v)
    {
        // Before a MauiContext exists, nothing is converted; the content is applied on a later map
        // once the context is set.
        if (h.PlatformView is null || h.MauiContext is null) return;
        // Disconnect old content
        if (h.PlatformView.Content is IPlatformViewHandler oldHandler)
            ((IElementHandler)oldHandler).DisconnectHandler();

        h.PlatformView.Content = v.Content?.ToPlatform(h.MauiContext);
    }
}
