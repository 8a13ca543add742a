// Stand-in for CommunityToolkit.Maui.Extensions' NavigatedToEventArgs extension (the package is not served here).
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Extensions;

public static class NavigatedToEventArgsExtensions
{
	/// <summary>True when the page is shown again because a popup over it was closed.</summary>
	public static bool WasPreviousPageACommunityToolkitPopupPage(this NavigatedToEventArgs args)
		=> args.PreviousPage is PopupPage;
}
