// Stands in for .NET MAUI's Windows-only types (the net10.0-windows build of Microsoft.Maui /
// Microsoft.Maui.Controls): MauiWinUIApplication, MauiWinUIWindow, the WebView2 platform view
// MauiWebView, IPlatformViewHandler, the Windows lifecycle builder (AddWindows, OnWindowCreated,
// OnPlatformMessage) and the small WinUI conversion helpers. The plain net10.0 MAUI build has none
// of them; the types MAUI does define there are not redefined.
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;

namespace Microsoft.Maui
{
	/// <summary>The WinUI application that hosts a MAUI app: builds it through CreateMauiApp when launched.</summary>
	public abstract class MauiWinUIApplication : Microsoft.UI.Xaml.Application, IPlatformApplication
	{
		protected abstract MauiApp CreateMauiApp();

		public IServiceProvider Services { get; protected set; }
		public IApplication Application { get; protected set; }

		/// <summary>Builds the MAUI app, makes this the current platform application and resolves the MAUI application.</summary>
		protected override void OnLaunched(LaunchActivatedEventArgs args)
		{
			IPlatformApplication.Current = this;
			var mauiApp = CreateMauiApp();
			Services = mauiApp.Services;
			Application = (IApplication)Services.GetService(typeof(IApplication));
		}
	}

	/// <summary>The WinUI window MAUI creates for each MAUI window.</summary>
	public class MauiWinUIWindow : Microsoft.UI.Xaml.Window
	{
		public MauiWinUIWindow() { }

		/// <summary>The window handle (see WinRT.Interop.WindowNative).</summary>
		public nint WindowHandle => WinRT.Interop.WindowNative.GetWindowHandle(this);
	}

	/// <summary>A handler whose platform view is a WinUI element.</summary>
	public interface IPlatformViewHandler : IViewHandler { }

	public static class WinUIFontManagerExtensions
	{
		/// <summary>The WinUI font family of a MAUI font (its family name, or the system font).</summary>
		public static Microsoft.UI.Xaml.Media.FontFamily GetFontFamily(this IFontManager fontManager, Font font)
			=> string.IsNullOrEmpty(font.Family) ? Microsoft.UI.Xaml.Media.FontFamily.XamlAutoFontFamily : new Microsoft.UI.Xaml.Media.FontFamily(font.Family);

		/// <summary>The font's size; else the given default; else the manager's default size.</summary>
		public static double GetFontSize(this IFontManager fontManager, Font font, double defaultFontSize = 0)
			=> font.Size > 0 ? font.Size : defaultFontSize > 0 ? defaultFontSize : fontManager.DefaultFontSize;
	}
}

namespace Microsoft.Maui.Platform
{
	/// <summary>WinUI WebView2 control created for a MAUI WebView.</summary>
	public class MauiWebView : Microsoft.UI.Xaml.Controls.WebView2
	{
		public MauiWebView(WebViewHandler handler) { }
	}

	public class WindowsPlatformMessageEventArgs : EventArgs
	{
		public WindowsPlatformMessageEventArgs(nint hwnd, uint messageId, nint wParam, nint lParam)
		{
			Hwnd = hwnd; MessageId = messageId; WParam = wParam;
		}
		public nint Hwnd { get; }
		public uint MessageId { get; }
		public nint WParam { get; }
	}

	public static class WinUIWindowExtensions
	{
		public static nint GetWindowHandle(this Microsoft.UI.Xaml.Window platformWindow) => WinRT.Interop.WindowNative.GetWindowHandle(platformWindow);
	}

	public static class CharacterSpacingExtensions
	{
		/// <summary>MAUI's character spacing as WinUI's, in thousandths of an em.</summary>
		public static int ToEm(this double pt) => Convert.ToInt32(pt * 0.0624f * 1000);
	}

	public static class WinUIColorExtensions
	{
		public static global::Windows.UI.Color ToWindowsColor(this Microsoft.Maui.Graphics.Color color)
		{
			color.ToRgba(out var r, out var g, out var b, out var a);
			return global::Windows.UI.Color.FromArgb(a, r, g, b);
		}
	}

	public static class WinUIWebViewExtensions
	{
		/// <summary>Loads the view's source through the web view's delegate (its URL or HTML).</summary>
		public static void UpdateSource(this Microsoft.UI.Xaml.Controls.WebView2 platformWebView, IWebView webView, IWebViewDelegate? webViewDelegate)
		{
			if (webViewDelegate is not null)
				webView.Source?.Load(webViewDelegate);
		}
	}

	public static class WinUIViewHandlerExtensions
	{
		/// <summary>The WinUI element of a handler: its container view when it has one, else its platform view.</summary>
		public static FrameworkElement ToPlatform(this IViewHandler viewHandler)
			=> (viewHandler.ContainerView ?? viewHandler.PlatformView) as FrameworkElement;

		/// <summary>The WinUI element of a view, made through the context's handlers.</summary>
		public static FrameworkElement ToPlatform(this IView view, IMauiContext context)
			=> ElementExtensions.ToPlatform(view, context) as FrameworkElement;
	}
}

namespace Microsoft.Maui.LifecycleEvents
{
	public static class WindowsLifecycle
	{
		public delegate void OnWindowCreated(Microsoft.UI.Xaml.Window window);
		public delegate void OnActivated(Microsoft.UI.Xaml.Window window, WindowActivatedEventArgs args);
		public delegate void OnClosed(Microsoft.UI.Xaml.Window window, WindowEventArgs args);
		public delegate void OnPlatformMessage(Microsoft.UI.Xaml.Window window, WindowsPlatformMessageEventArgs args);
	}

	public interface IWindowsLifecycleBuilder : ILifecycleBuilder { }

	internal sealed class WindowsLifecycleBuilder : IWindowsLifecycleBuilder
	{
		private readonly ILifecycleBuilder _builder;
		public WindowsLifecycleBuilder(ILifecycleBuilder builder) { _builder = builder; }
		public void AddEvent<TDelegate>(string eventName, TDelegate action) where TDelegate : Delegate => _builder.AddEvent(eventName, action);
	}

	/// <summary>Registers Windows lifecycle handlers as named lifecycle events; whoever runs the windows raises them through ILifecycleEventService.</summary>
	public static class WindowsLifecycleExtensions
	{
		public static ILifecycleBuilder AddWindows(this ILifecycleBuilder builder, Action<IWindowsLifecycleBuilder> configureDelegate)
		{
			configureDelegate?.Invoke(new WindowsLifecycleBuilder(builder));
			return builder;
		}

		public static IWindowsLifecycleBuilder OnWindowCreated(this IWindowsLifecycleBuilder lifecycle, WindowsLifecycle.OnWindowCreated del) => lifecycle.OnEvent(del);
		public static IWindowsLifecycleBuilder OnActivated(this IWindowsLifecycleBuilder lifecycle, WindowsLifecycle.OnActivated del) => lifecycle.OnEvent(del);
		public static IWindowsLifecycleBuilder OnPlatformMessage(this IWindowsLifecycleBuilder lifecycle, WindowsLifecycle.OnPlatformMessage del) => lifecycle.OnEvent(del);

		private static IWindowsLifecycleBuilder OnEvent<TDelegate>(this IWindowsLifecycleBuilder lifecycle, TDelegate del) where TDelegate : Delegate
		{
			lifecycle.AddEvent(typeof(TDelegate).Name, del);
			return lifecycle;
		}
	}
}

namespace Microsoft.Maui.Handlers
{
	/// <summary>
	/// On Windows a handler's PlatformView is the WinUI control itself; on net10.0 it is an object.
	/// These members reach the WinUI control behind it, so mapper code written against it runs.
	/// </summary>
	public static class WinUIPlatformViewExtensions
	{
		extension(object platformView)
		{
			public Microsoft.UI.Xaml.DataTemplate? HeaderTemplate
			{
				get => (platformView as Microsoft.UI.Xaml.Controls.ComboBox)?.HeaderTemplate;
				set { if (platformView is Microsoft.UI.Xaml.Controls.ComboBox comboBox) comboBox.HeaderTemplate = value!; }
			}

			public string? PlaceholderText
			{
				get => (platformView as Microsoft.UI.Xaml.Controls.ComboBox)?.PlaceholderText;
				set { if (platformView is Microsoft.UI.Xaml.Controls.ComboBox comboBox) comboBox.PlaceholderText = value!; }
			}

			public bool IsTextSelectionEnabled
			{
				get => (platformView as Microsoft.UI.Xaml.Controls.TextBlock)?.IsTextSelectionEnabled ?? false;
				set { if (platformView is Microsoft.UI.Xaml.Controls.TextBlock textBlock) textBlock.IsTextSelectionEnabled = value; }
			}

			public Microsoft.UI.Xaml.Thickness BorderThickness
			{
				get => (platformView as Microsoft.UI.Xaml.Controls.Control)?.BorderThickness ?? default;
				set { if (platformView is Microsoft.UI.Xaml.Controls.Control control) control.BorderThickness = value; }
			}
		}
	}
}
