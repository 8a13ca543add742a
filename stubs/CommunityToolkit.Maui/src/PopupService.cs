// Stand-in for CommunityToolkit.Maui's PopupService (the package is not served here).
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui;

/// <summary>
/// Resolves the popup type from the services (a view that is no popup is wrapped in one), hands it
/// the parameters (IQueryAttributable on the view or its binding context), and shows it over the shell.
/// </summary>
public class PopupService(IServiceProvider serviceProvider) : IPopupService
{
	/// <summary>The popup view of each view model that AddTransientPopup registered.</summary>
	internal static readonly Dictionary<Type, Type> Views = [];

	public Task<IPopupResult> ShowPopupAsync<T>(Shell shell, PopupOptions? options = null, IDictionary<string, object>? shellParameters = null, CancellationToken token = default)
		where T : notnull
	{
		// A view model is shown in the popup view registered for it (AddTransientPopup).
		var type = Views.TryGetValue(typeof(T), out var registered) ? registered : typeof(T);
		var content = ActivatorUtilities.GetServiceOrCreateInstance(serviceProvider, type);
		var popup = content switch
		{
			Popup p => p,
			View view => new Popup { Content = view },
			_ => throw new InvalidOperationException($"No popup view is registered for {typeof(T).FullName} (AddTransientPopup)."),
		};

		if (shellParameters is not null)
		{
			var parameters = new Dictionary<string, object>(shellParameters);
			(popup as IQueryAttributable)?.ApplyQueryAttributes(parameters);
			(popup.Content as IQueryAttributable)?.ApplyQueryAttributes(parameters);
			(popup.BindingContext as IQueryAttributable)?.ApplyQueryAttributes(parameters);
		}

		return shell.ShowPopupAsync(popup, options, token);
	}
}
