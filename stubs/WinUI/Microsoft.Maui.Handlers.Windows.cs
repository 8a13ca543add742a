// Stands in for the Windows build of the MAUI handlers and the URI image service that the app's own
// handlers derive from. On Windows their platform views are WinUI controls (ConnectHandler takes a
// ScrollViewer, a ListViewBase, a WebView2; the image service returns a WinUI ImageSource); the
// net10.0 build of MAUI types them as object. Each class here derives from MAUI's own and adds the
// WinUI-typed members, so the app's overrides have something to override; 003_Zendavia names them
// through global using aliases in place of MAUI's classes. They create the stand-in WinUI controls
// and draw nothing.
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml.Controls;

namespace Microsoft.Maui.WinUI
{
	public class ScrollViewHandler : Microsoft.Maui.Handlers.ScrollViewHandler
	{
		public ScrollViewHandler() { }
		public ScrollViewHandler(IPropertyMapper? mapper) : base(mapper) { }

		protected override object CreatePlatformView() => new ScrollViewer();
		protected sealed override void ConnectHandler(object platformView) => ConnectHandler((ScrollViewer)platformView);
		protected virtual void ConnectHandler(ScrollViewer platformView) => base.ConnectHandler(platformView);
		protected sealed override void DisconnectHandler(object platformView) => DisconnectHandler((ScrollViewer)platformView);
		protected virtual void DisconnectHandler(ScrollViewer platformView) => base.DisconnectHandler(platformView);
	}

	public class CollectionViewHandler : Microsoft.Maui.Controls.Handlers.Items.CollectionViewHandler
	{
		protected override object CreatePlatformView() => new ListViewBase();
		protected sealed override void ConnectHandler(object platformView) => ConnectHandler((ListViewBase)platformView);
		protected virtual void ConnectHandler(ListViewBase platformView) => base.ConnectHandler(platformView);
		protected sealed override void DisconnectHandler(object platformView) => DisconnectHandler((ListViewBase)platformView);
		protected virtual void DisconnectHandler(ListViewBase platformView) => base.DisconnectHandler(platformView);
	}

	public class WebViewHandler : Microsoft.Maui.Handlers.WebViewHandler
	{
		public WebViewHandler(IPropertyMapper? mapper, CommandMapper? commandMapper) : base(mapper, commandMapper) { }

		public new WebView2 PlatformView => (WebView2)base.PlatformView;
		protected override object CreatePlatformView() => new WebView2();
		protected sealed override void ConnectHandler(object platformView) => ConnectHandler((WebView2)platformView);
		protected virtual void ConnectHandler(WebView2 platformView) => base.ConnectHandler(platformView);
		protected sealed override void DisconnectHandler(object platformView) => DisconnectHandler((WebView2)platformView);
		protected virtual void DisconnectHandler(WebView2 platformView) => base.DisconnectHandler(platformView);
	}

	/// <summary>Loads an image from a URI into a WinUI image source.</summary>
	public abstract class UriImageSourceService : Microsoft.Maui.UriImageSourceService
	{
		protected UriImageSourceService(ILogger<Microsoft.Maui.UriImageSourceService>? logger) : base(logger) { }

		public abstract Task<IImageSourceServiceResult<Microsoft.UI.Xaml.Media.ImageSource>> GetImageSourceAsync(IImageSource imageSource, float scale = 1, CancellationToken cancellationToken = default);
	}

	/// <summary>A loaded WinUI image source.</summary>
	public sealed class ImageSourceServiceResult(Microsoft.UI.Xaml.Media.ImageSource value, Action? dispose = null)
		: Microsoft.Maui.ImageSourceServiceResult(value, dispose), IImageSourceServiceResult<Microsoft.UI.Xaml.Media.ImageSource>
	{
		public new Microsoft.UI.Xaml.Media.ImageSource Value => value;
	}
}
