using System;
using System.Linq;
using LormeDor.Core.Services;
using LormeDor.Input;
using LormeDor.Input.Enums;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.ShellViewModels;
using Zendavia.Shells;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.LifecycleEvents;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Windows.Graphics;
using Microsoft.Maui.Platform;

namespace Zendavia.Extensions;

public static class LifecycleBuilderExtensions
{
	public static ILifecycleBuilder AddZendaviaWindowsHandlers(this ILifecycleBuilder builder)
	{
		builder.AddWindows(windowsBuilder =>
		{
			windowsBuilder.OnWindowCreated(window =>
			{
				// Any pointer press on the window content switches the input mode to mouse.
				window.Content.PointerPressed += Windows_HandlePointerPressed;

				// Runs for every window, but only the main window with a Start exit status has its
				// close cancelled.
				window.AppWindow.Closing += (s, e) =>
				{
					// Get the window registry
					IWindowRegistry<ZendaviaWindow>? registry = IPlatformApplication.Current?.Services.GetService<IWindowRegistry<ZendaviaWindow>>();
					if (registry == null)
						return;

					// Find the ZendaviaWindow that corresponds to this platform window
					// We can get it from the window's handler which has its MAUI window
					var zendaviaWindow = registry.Snapshot().FirstOrDefault(w =>
					{
						var mauiWindow = w.Handler.PlatformView as Microsoft.UI.Xaml.Window;
						return mauiWindow?.GetWindowHandle() == window.GetWindowHandle();
					});
				
					// A window that is missing from the registry closes normally and saves no
					// snapshot.
					if (zendaviaWindow != null)
					{
						// Save window state before closing
						zendaviaWindow.SaveSnapshot();
					
						// Other windows are set to Viable before they are closed, so their own
						// Closing handler skips this branch and does not minimize again.
						if (zendaviaWindow.ExitStatus == ExitStatusType.Start)
						{
							// Check if this is the main window
							if (zendaviaWindow.Identifier == registry.Main?.Identifier)
							{
								// Stop playing media before closing
								if (zendaviaWindow.Shell is GamerAppShell gamerShell && 
									gamerShell.BindingContext is GamerShellViewModel gamerShellVM)
								{
									// The media popup is closed before playback stops, so nothing
									// keeps playing while the app sits in the tray.
									gamerShellVM.CloseMediaPopup();
								}
								IMediaPlaybackService? mediaService = IPlatformApplication.Current?.Services.GetService<IMediaPlaybackService>();
								if (mediaService is not null)
									_ = mediaService.StopAsync();

								// For main window: cancel closing, minimize to tray
								e.Cancel = true;
								WindowExtensions.MinimizeToTray();
                                
								// Close all other windows
								foreach (var otherWindow in registry.Snapshot())
								{
									if (otherWindow != zendaviaWindow)
									{
										// One window that fails to close does not stop the others
										// from closing.
										try
										{
											otherWindow.ExitStatus = ExitStatusType.Viable;
											// Get the platform window and close it
											var otherMauiWindow = otherWindow.Handler?.PlatformView as Microsoft.UI.Xaml.Window;
											otherMauiWindow?.Close();
										}
										catch (Exception ex)
										{
											Console.WriteLine($"Failed to close window: {ex.Message}");
										}
									}
								}
							}
						}
					}
				};
			});
			

			windowsBuilder.OnPlatformMessage((app, args) =>
			{
				// The first platform message supplies the HWND; the check runs setup once, even
				// though messages keep arriving.
				if (WindowExtensions.Hwnd == IntPtr.Zero)
				{
					WindowExtensions.Hwnd = args.Hwnd;
					WindowExtensions.SetIcon("Platforms/Windows/trayicon.ico");

					// Initialize tray service after HWND is available
					ITrayService? trayService =
						IPlatformApplication.Current?.Services.GetService<ITrayService>();

					// The tray service needs the HWND first, so it is started only after Hwnd and
					// the icon are set.
					trayService?.Initialize();
				}
			});
		});

		return builder;
	}

	private static void Windows_HandlePointerPressed(object sender, PointerRoutedEventArgs e)
	{
		InputManager.Current.SetInputDeviceType(InputDeviceType.Mouse);
	}
}
