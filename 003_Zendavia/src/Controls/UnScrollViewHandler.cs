/*
 * A Windows ScrollViewer handler that turns off user scrolling in both directions once the native
 * view connects, on top of the base ScrollViewHandler behaviour.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Handlers;
using Microsoft.UI.Xaml.Controls;
using ScrollMode = Microsoft.UI.Xaml.Controls.ScrollMode;

namespace Zendavia.Controls;

public class UnScrollViewHandler : ScrollViewHandler
{
    public UnScrollViewHandler() { }

    protected override void ConnectHandler(ScrollViewer platformView)
    {
        base.ConnectHandler(platformView);

        if (platformView is not null)
        {
            // Set after base.ConnectHandler has set up the view; Disabled stops the user scrolling
            // in that direction.
            platformView.VerticalScrollMode = ScrollMode.Disabled;
            platformView.HorizontalScrollMode = ScrollMode.Disabled;
        }
    }

    protected override void DisconnectHandler(ScrollViewer platformView)
    {
        base.DisconnectHandler(platformView);
    }
    
    /// <summary>
    /// Built from ScrollViewHandler.Mapper, so it holds all of the base property mappings.
    /// </summary>
    public static new IPropertyMapper<UnScrollView, UnScrollViewHandler> Mapper = new PropertyMapper<UnScrollView, UnScrollViewHandler>(ScrollViewHandler.Mapper);
    
}
