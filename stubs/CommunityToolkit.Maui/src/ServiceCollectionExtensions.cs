// Stand-in for CommunityToolkit.Maui's ServiceCollectionExtensions (the package is not served here).
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;

namespace CommunityToolkit.Maui;

public static class ServiceCollectionExtensions
{
	/// <summary>Registers a popup view and its view model, so that the popup service shows the view for the view model.</summary>
	public static IServiceCollection AddTransientPopup<TPopupView, TPopupViewModel>(this IServiceCollection services)
		where TPopupView : IView
		where TPopupViewModel : class
	{
		PopupService.Views[typeof(TPopupViewModel)] = typeof(TPopupView);
		return services.AddTransient(typeof(TPopupView)).AddTransient<TPopupViewModel>();
	}
}
