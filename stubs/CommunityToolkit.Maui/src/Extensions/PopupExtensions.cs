// Stand-in for CommunityToolkit.Maui.Extensions' popup extensions (the package is not served here).
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Extensions;

/// <summary>Shows a popup over a page and waits until it is closed.</summary>
public static class PopupExtensions
{
	public static async Task<IPopupResult> ShowPopupAsync(this Page page, Popup popup, PopupOptions? options = null, CancellationToken token = default)
	{
		var (_, dismissed) = await popup.ShowOnAsync(page, options, token);
		return new PopupResult(dismissed);
	}

	public static async Task<IPopupResult<T>> ShowPopupAsync<T>(this Page page, Popup popup, PopupOptions? options = null, CancellationToken token = default)
	{
		var (result, dismissed) = await popup.ShowOnAsync(page, options, token);
		return new PopupResult<T>(result is T value ? value : default, dismissed);
	}
}
