/*
 * Supplies the admin versioning page with a platform service taken from the shared service
 * container.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.DependencyInjection;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Search.Gamers;
using Zendavia.Services.Logic;
using Zendavia.Ui.Services.Platform;
using Microsoft.Windows.Storage.Pickers;
using WinRT.Interop;

namespace Zendavia.Pages.Admins {
	public partial class AdminVersioningPage : CoreContentPage {
		/// <summary>
		/// Resolved once per page instance, before the constructor body runs; it holds null if no
		/// such service is registered.
		/// </summary>
		readonly IPlatformService _platformService = Ioc.Default.GetService<IPlatformService>();
	}
}
