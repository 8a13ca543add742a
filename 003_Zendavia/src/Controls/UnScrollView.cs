/*
 * ScrollView with both scroll bars hidden from construction.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;
using ScrollBarVisibility = Microsoft.Maui.ScrollBarVisibility;

namespace Zendavia.Controls;

public class UnScrollView : ScrollView
{
    /// <summary>
    /// A plain property, not bindable, so it cannot be set from bindings or styles.
    /// </summary>
    public bool IsScrollingEnabled { get; set; } = true;
    
    public UnScrollView()
    {
        VerticalScrollBarVisibility = ScrollBarVisibility.Never;
        HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
    }
}
