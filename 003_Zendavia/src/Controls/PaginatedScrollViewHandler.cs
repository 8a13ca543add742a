/*
 * Forwards mouse-wheel input from the WinUI ScrollViewer to the PaginatedScrollView it renders.
 * ConnectHandler subscribes after the base setup, and DisconnectHandler unsubscribes before the
 * base teardown, so wheel events reach this handler only while it is connected. Each event calls
 * the view's OnPointerWheelChanged without passing the event arguments.
 */
using Microsoft.Maui.Handlers;

namespace Zendavia.Controls;


/// <summary>
/// MAUI Handler für PaginatedScrollView.
/// Behandelt Mausrad-Events für natürliches Scrollen.
/// </summary>
public class PaginatedScrollViewHandler : ScrollViewHandler
{
    /// <summary>
    /// Built from the base ScrollView mapper, so all standard scroll property mappings apply; no
    /// extra mappings are added here.
    /// </summary>
    public static IPropertyMapper<PaginatedScrollView.PaginatedScrollView, PaginatedScrollViewHandler> Mapper = new PropertyMapper<PaginatedScrollView.PaginatedScrollView, PaginatedScrollViewHandler>(ScrollViewHandler.Mapper);

    public PaginatedScrollViewHandler() : base(Mapper)
    {
    }

    protected override void ConnectHandler(Microsoft.UI.Xaml.Controls.ScrollViewer platformView)
    {
        base.ConnectHandler(platformView);

        if (platformView != null)
        {
            platformView.PointerWheelChanged += OnPointerWheelChanged;
        }
    }

    protected override void DisconnectHandler(Microsoft.UI.Xaml.Controls.ScrollViewer platformView)
    {
        if (platformView != null)
        {
            // Removing the subscription stops the platform view from keeping a reference to this
            // handler after disconnect.
            platformView.PointerWheelChanged -= OnPointerWheelChanged;
        }

        base.DisconnectHandler(platformView);
    }

    /// <summary>
    /// Behandelt Mausrad-Event vom Platform ScrollViewer und leitet an den Virtual View weiter.
    /// </summary>
    private  void OnPointerWheelChanged(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        // Events are ignored when VirtualView is unset or of another type; e.Handled is left
        // unchanged.
        if (this.VirtualView is PaginatedScrollView.PaginatedScrollView pag)
        { pag.OnPointerWheelChanged(); }
    }
}
