// Stand-in for CommunityToolkit.Maui's PopupOptions (the package is not served here).
using Microsoft.Maui.Controls.Shapes;

namespace CommunityToolkit.Maui;

/// <summary>How a popup is presented: the border shape drawn around it (null: none).</summary>
public class PopupOptions
{
	public Shape? Shape { get; set; } = new RoundRectangle();
}
