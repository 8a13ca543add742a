// Stand-in for CommunityToolkit.Maui's AppBuilderExtensions (the package is not served here).
using CommunityToolkit.Maui.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
	/// <summary>Registers the toolkit's services (the popup service) with the app.</summary>
	public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder)
	{
		builder.Services.TryAddSingleton<IPopupService, PopupService>();
		return builder;
	}
}
