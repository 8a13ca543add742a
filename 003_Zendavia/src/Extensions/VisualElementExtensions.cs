using Zendavia.Controls.Layout;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Zendavia.Extensions;

public static class VisualElementExtensions
{
    // Returns the actual rendered size, including scale, but not avoiding margin, translation, or rotation
    public static Microsoft.Maui.Graphics.Size GetActualRenderedSize(this VisualElement element)
    {
        // Start with the element's width, height, and scale
        double width = element.Width; double height = element.Height; double scale = element.Scale;
        
        // Iterate through the parent hierarchy to apply their scales
        for (var parent = element.Parent as VisualElement; parent != null; parent = parent.Parent as VisualElement)
        { scale *= parent.Scale; }
        
        // Try to get the parent CoreContentPage
        var contentPage = element.GetParent<CoreContentPage>();
        
        // Return the final size
        return new Microsoft.Maui.Graphics.Size(width * scale, height * scale);
    }
    
    // Returns the rectangle on the screen that represents the element's actual area, including scale, but not avoiding margin, translation, or rotation
    public static Microsoft.Maui.Graphics.Rect GetScaledAndScrolledLocationOnScreen(this VisualElement element)
    {
        // Start with the element's X, Y, and scale
        double X = element.X; double Y = element.Y; double scale = element.Scale;
        
        // Iterate through the parent hierarchy to accumulate X, Y, and apply the parent scales
        for (var parent = element.Parent as VisualElement; parent != null; parent = parent.Parent as VisualElement)
        {
            // Accumulate the location and scale
            X = parent.X + (X * parent.Scale); 
            // Each step moves the point into the parent's space. An X of 10 in a parent at X 100
            // with scale 2 becomes 100 + 20 = 120.
            Y = parent.Y + (Y * parent.Scale); 
            // The scale returned here is accumulated but not applied to the returned size, which
            // stays element.Width by element.Height.
            scale *= parent.Scale;
            
            // If scrollView then added Scrollview's offset to the accumulated location
            if (parent is ScrollView scrollView) { X -= scrollView.ScrollX; Y -= scrollView.ScrollY; }
        }
        
        // Try to get the parent CoreContentPage
        var contentPage = element.GetParent<CoreContentPage>();
        
        // Add the scrollcontainer's X and Y relative to the contecnt pages visible area
        if (contentPage is not null && contentPage.ScrollContainer is not null)
        {
            // The page scroll container's own offset is added only when the element sits on a
            // CoreContentPage that has one.
            X += contentPage.ScrollContainer.X;
            Y += contentPage.ScrollContainer.Y;
            
            // Subtracting the scroll container's vertical scroll offset
            Y -= contentPage.ScrollContainer.ScrollY;
        }
        
        // Fixed vertical offset so a popup placed here lines up with the rendered element
        Y -= 60;
        
        // Return the final location and size
        return new Microsoft.Maui.Graphics.Rect(new Microsoft.Maui.Graphics.Point(X, Y), new Size(element.Width, element.Height));
    }
}
