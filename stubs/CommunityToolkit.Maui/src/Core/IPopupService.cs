// Stand-in for CommunityToolkit.Maui.Core's IPopupService (the package is not served here).
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Core;

/// <summary>Creates a popup from the app's services and shows it over a shell.</summary>
public interface IPopupService
{
	Task<IPopupResult> ShowPopupAsync<T>(Shell shell, PopupOptions? options = null, IDictionary<string, object>? shellParameters = null, CancellationToken token = default)
		where T : notnull;
}
