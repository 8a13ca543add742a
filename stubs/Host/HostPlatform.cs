// Stands in for the platform that starts a MAUI app (what WinUI does on Windows): it constructs the
// app's Windows start class (Zendavia.WinUI.App, whose CreateMauiApp calls MauiProgram.CreateMauiApp())
// and launches it, gives every window the app opens a handler, shows the window in front as text
// (HostScreen) with the dialog over it (HostDialogs), raises what Windows raises (activation, the
// messages of a shown window, keys, the mouse wheel, network changes, clicks on the tray icon) and
// runs the user's commands on the UI thread.
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.LifecycleEvents;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml.Input;
using Microsoft.Windows.AppLifecycle;
using Velopack;
using Velopack.Locators;
using Windows.System;

namespace Zendavia.Host;

public sealed class HostPlatform : IDisposable
{
	public HostDispatcher Dispatcher { get; }
	public HostDialogs Dialogs { get; } = new();
	public IServiceProvider Services { get; private set; } = null!;
	public IApplication Application { get; private set; } = null!;

	/// <summary>The window in front.</summary>
	public Window Window => _front!.Window;

	/// <summary>Raised when the app has no window left or has exited.</summary>
	public event Action? Ended;

	readonly TextWriter _output;
	readonly List<HostWindow> _windows = [];
	HostWindow? _front;
	HostEssentials.HostConnectivity _network = null!;
	IMauiContext _context = null!;

	HostPlatform(TextWriter output)
	{
		_output = output;
		Dispatcher = new HostDispatcher(output);
	}

	public const string Commands = "commands: tap TEXT | hover TEXT | type NAME=TEXT | enter NAME (add #N for the Nth match) | back | key NAME | wheel up|down"
		+ " | post TEXT | network on|off | windows | window N | close | tray | tray menu | show | quit";

	/// <summary>Starts the app on its own UI thread as Windows starts it, and returns once it shows its window.</summary>
	public static HostPlatform Start(string dataDirectory, TextWriter output)
	{
		var host = new HostPlatform(output);
		DispatcherProvider.SetCurrent(host.Dispatcher);
		HostScreen.Dialogs = host.Dialogs;
		host._network = HostEssentials.Install(dataDirectory, host.Dispatcher, output, host.Dialogs);
		host.Dispatcher.Run(() =>
		{
			// Installed in the data folder, as Velopack's installer leaves an app, so its update check asks the release feed.
			VelopackApp.Build().SetLocator(new HostVelopackLocator(dataDirectory)).Run();
			// The start class: a second start hands its activation to the first one and ends here.
			var app = new Zendavia.WinUI.App();
			app.Exiting += (_, _) => host.Exit();
			AppInstance.GetCurrent().Activated += (_, args) => output.WriteLine($"(another start was redirected to this one: \"{args.Data}\")");
			app.Launch(string.Join(' ', Environment.GetCommandLineArgs().Skip(1)));
			host.Services = app.Services;
			host.Application = app.Application;
			host._context = new MauiContext(new HostServices(app.Services, host.Dialogs, new AnimationManager(new HostTicker(host.Dispatcher))));
			var handler = new HostApplicationHandler(host);
			handler.SetMauiContext(host._context);
			((Application)host.Application).Handler = handler;
			host.Show((Window)host.Application.CreateWindow(new ActivationState(host._context)));
			return 0;
		});
		return host;
	}

	/// <summary>
	/// Where Velopack finds the install: at the version HostUpdater last applied in the data folder (1.0.0
	/// at first), with this host as the updater beside it, and this process as the app it waits for and ends.
	/// Its packages folder is in the data folder, as an install keeps it.
	/// </summary>
	sealed class HostVelopackLocator(string dataDirectory) : TestVelopackLocator("Zendavia", HostUpdater.InstalledVersion(dataDirectory),
		Directory.CreateDirectory(Path.Combine(dataDirectory, "packages")).FullName, null, dataDirectory, Path.Combine(AppContext.BaseDirectory, "Host"), processPath: Environment.ProcessPath!), IProcessImpl
	{
		uint IProcessImpl.GetCurrentProcessId() => (uint)Environment.ProcessId;

		void IProcessImpl.Exit(int exitCode) => Environment.Exit(exitCode);
	}

	/// <summary>Closes the app: its UI thread runs nothing more, so it no longer touches what the process shares.</summary>
	public void Dispose() => Dispatcher.Stop();

	// ---- Windows ----

	/// <summary>A window the app opened, with its WinUI window and the controls its page is drawn with.</summary>
	sealed class HostWindow(Window window, HostWindowHandler handler)
	{
		public Window Window => window;
		public MauiWinUIWindow Platform => handler.PlatformView;
		public nint Handle => Platform.WindowHandle;
		public PageControls Controls { get; } = new((Microsoft.UI.Xaml.Controls.Panel)handler.PlatformView.Content);
		public Page? Appeared { get; set; }
		public bool Shown { get; set; }
		public bool Active { get; set; }
		public string Title => new[] { Window.Title, Window.Page?.Title, Window.Page?.GetType().Name }.FirstOrDefault(t => !string.IsNullOrEmpty(t)) ?? "window";
	}

	/// <summary>The window's platform side: the WinUI window stand-in, with no screen behind it.</summary>
	sealed class HostWindowHandler() : ElementHandler<IWindow, MauiWinUIWindow>(ElementMapper)
	{
		protected override MauiWinUIWindow CreatePlatformElement() => new() { Content = new Microsoft.UI.Xaml.Controls.Grid() };
	}

	/// <summary>The application's platform side: opens, closes and activates the windows the app asks for.</summary>
	sealed class HostApplicationHandler(HostPlatform host) : ElementHandler<IApplication, HostPlatform>(ElementMapper, Requests)
	{
		static readonly CommandMapper<IApplication, HostApplicationHandler> Requests = new(ElementCommandMapper)
		{
			[nameof(IApplication.OpenWindow)] = (handler, application, request) =>
				handler.PlatformView.Show((Window)application.CreateWindow(new ActivationState(handler.MauiContext!, (request as OpenWindowRequest)?.State ?? new PersistedState()))),
			[nameof(IApplication.CloseWindow)] = (handler, _, window) => handler.PlatformView.Find(window)?.Platform.Close(),
			[nameof(IApplication.ActivateWindow)] = (handler, _, window) =>
			{
				if (handler.PlatformView.Find(window) is { } shown)
					handler.PlatformView.Activate(shown);
			},
		};

		protected override HostPlatform CreatePlatformElement() => host;
	}

	HostWindow? Find(object? window) => _windows.FirstOrDefault(w => w.Window == window);

	void Raise<TDelegate>(Action<TDelegate> action) where TDelegate : Delegate =>
		Services.GetRequiredService<ILifecycleEventService>().InvokeEvents(typeof(TDelegate).Name, action);

	/// <summary>Gives a new window its handler and shows it in front, as WinUI does with the window MAUI makes.</summary>
	void Show(Window window)
	{
		var handler = new HostWindowHandler();
		handler.SetMauiContext(_context);
		window.Handler = handler;
		var shown = new HostWindow(window, handler);
		_windows.Add(shown);
		// Where the app places the WinUI window is the MAUI window's frame (one display at 96 DPI: pixels are units).
		var placed = shown.Platform.AppWindow;
		void Frame() => ((IWindow)window).FrameChanged(new Microsoft.Maui.Graphics.Rect(placed.Position.X, placed.Position.Y, placed.Size.Width, placed.Size.Height));
		placed.Changed += (_, change) =>
		{
			if (change.DidPositionChange || change.DidSizeChange)
				Frame();
		};
		((IWindow)window).Created();
		Frame();
		Raise<WindowsLifecycle.OnWindowCreated>(created => created(shown.Platform));
		shown.Platform.Closed += (_, _) => Destroy(shown);
		Activate(shown);
	}

	/// <summary>Brings a window to the front and activates it; a window shown for the first time gets the messages Windows sends then.</summary>
	void Activate(HostWindow shown)
	{
		if (_front is { Active: true } old && old != shown)
		{
			old.Active = false;
			Raise<WindowsLifecycle.OnActivated>(activated => activated(old.Platform, new Microsoft.UI.Xaml.WindowActivatedEventArgs(Microsoft.UI.Xaml.WindowActivationState.Deactivated)));
			((IWindow)old.Window).Deactivated();
		}
		_front = shown;
		Desktop.ShowWindow(shown.Handle, Desktop.SW_SHOW);
		Desktop.SetForegroundWindow(shown.Handle);
		if (!shown.Shown)
		{
			shown.Shown = true;
			var size = shown.Platform.AppWindow.Size;
			foreach (var (message, wParam, lParam) in new (uint, nint, nint)[]
				{ (Desktop.WM_SHOWWINDOW, 1, 0), (Desktop.WM_ACTIVATE, 1, 0), (Desktop.WM_SETFOCUS, 0, 0), (Desktop.WM_SIZE, 0, size.Height << 16 | size.Width) })
				Raise<WindowsLifecycle.OnPlatformMessage>(received => received(shown.Platform, new WindowsPlatformMessageEventArgs(shown.Handle, message, wParam, lParam)));
		}
		shown.Platform.Activate();
		if (!shown.Active)
		{
			shown.Active = true;
			Raise<WindowsLifecycle.OnActivated>(activated => activated(shown.Platform, new Microsoft.UI.Xaml.WindowActivatedEventArgs(Microsoft.UI.Xaml.WindowActivationState.CodeActivated)));
			((IWindow)shown.Window).Activated();
		}
	}

	/// <summary>A closed window is gone: MAUI destroys it, and the next shown window comes to the front.</summary>
	void Destroy(HostWindow shown)
	{
		if (!_windows.Remove(shown))
			return;
		Raise<WindowsLifecycle.OnClosed>(closed => closed(shown.Platform, new Microsoft.UI.Xaml.WindowEventArgs()));
		((IWindow)shown.Window).Destroying();
		if (_front == shown)
		{
			_front = _windows.LastOrDefault(w => Desktop.IsWindowVisible(w.Handle)) ?? _windows.LastOrDefault();
			if (_front is not null && Desktop.IsWindowVisible(_front.Handle))
				Activate(_front);
		}
		if (_windows.Count == 0)
			Ended?.Invoke();
	}

	/// <summary>The app exits (WinUI's Application.Exit): every window closes.</summary>
	void Exit() => Dispatcher.Dispatch(() =>
	{
		foreach (var shown in _windows.ToList())
			shown.Platform.Close();
		Ended?.Invoke();
	});

	/// <summary>A window the app brought to the foreground itself (from the tray, or for a second start) becomes the front one.</summary>
	void FollowForeground()
	{
		var foreground = Desktop.GetForegroundWindow();
		if (_windows.FirstOrDefault(w => w.Handle == foreground) is { } shown && (shown != _front || !shown.Active))
			Activate(shown);
	}

	bool FrontShown => _front is not null && Desktop.IsWindowVisible(_front.Handle);

	// ---- The page in front ----

	/// <summary>The page in front: the top modal page, else the shell's or navigation's current one.</summary>
	public Page? CurrentPage => Dispatcher.Run(() => _front is null ? null : FrontPage(_front));

	static readonly BindablePropertyKey WindowKey = (BindablePropertyKey)typeof(VisualElement)
		.GetField("WindowPropertyKey", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;

	static readonly PropertyInfo PlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)!;
	static readonly PropertyInfo Alerts = typeof(Window).GetProperty("AlertManager", BindingFlags.NonPublic | BindingFlags.Instance)!;

	static Page? FrontPage(HostWindow shown)
	{
		var front = PageInFront(shown.Window);
		// Shown in the window, as a platform's page renderer would attach it; the window's page and
		// the page in front are on the platform, and the window's alerts, action sheets and prompts
		// come to it, as MAUI subscribes them once a page has its platform view.
		if (front is { Window: null })
			front.SetValue(WindowKey, shown.Window);
		foreach (var page in new[] { shown.Window.Page, front })
			if (page is not null && !(bool)PlatformEnabled.GetValue(page)!)
				PlatformEnabled.SetValue(page, true);
		var alerts = Alerts.GetValue(shown.Window)!;
		if (alerts.GetType().GetProperty("Subscription", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(alerts) is null)
			alerts.GetType().GetMethod("Subscribe", Type.EmptyTypes)!.Invoke(alerts, null);
		return front;
	}

	static Page? PageInFront(Window window)
	{
		Page? page = window.Navigation.ModalStack.LastOrDefault() ?? window.Page;
		while (true)
		{
			switch (page)
			{
				case Shell shell:
					if (shell.CurrentPage is null && shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
						content.GetOrCreateContent();
					if (shell.CurrentPage is null || shell.CurrentPage == page)
						return page;
					page = shell.CurrentPage;
					break;
				case NavigationPage navigation when navigation.CurrentPage is not null:
					page = navigation.CurrentPage;
					break;
				case FlyoutPage flyout:
					page = flyout.Detail;
					break;
				default:
					return page;
			}
		}
	}

	/// <summary>A dialog's lines: its title, its message, its entry and its buttons.</summary>
	static List<Shown> Lines(HostDialog dialog)
	{
		List<Shown> lines = [new Shown("", dialog.Title, $"-- {dialog.Title}", null)];
		if (dialog.Message is { Length: > 0 } message)
			lines.Add(new Shown("", message, message, null));
		if (dialog.InputName is { } input)
			lines.Add(new Shown("entry", input, $"{input}: {dialog.Input}", null) { Type = text => dialog.Input = text });
		lines.AddRange(dialog.Buttons.Select(button => new Shown("button", button, button, null) { Tap = () => dialog.Answer(button) }));
		return lines;
	}

	/// <summary>What a window shows: its top modal page, else its shell with the shell's bars and current page.</summary>
	static List<Shown> Lines(HostWindow shown)
	{
		Element? root = shown.Window.Navigation.ModalStack.LastOrDefault() is { } modal ? modal
			: shown.Window.Page is SimpleToolkit.SimpleShell.SimpleShell { Content: { } content } ? content
			: FrontPage(shown);
		if (root is null)
			return [];
		HostViewHandler.Attach(root, shown.Window.Handler!.MauiContext!);
		return HostScreen.Lines(root).ToList();
	}

	/// <summary>What the user sees: the dialog in front, else the front window.</summary>
	List<Shown> Screen() => Dialogs.Top is { } dialog ? Lines(dialog) : FrontShown ? Lines(_front!) : [];

	/// <summary>The front window as text, with the dialog over it; its page in front gets its Appearing as on a platform.</summary>
	public string Render() => Dispatcher.Run(() =>
	{
		FollowForeground();
		var text = new StringBuilder();
		if (!FrontShown)
			text.Append("== (no window shown)\n");
		else
		{
			var shown = _front!;
			var page = FrontPage(shown);
			if (page != shown.Appeared)
			{
				if (shown.Appeared is IPageController old)
					old.SendDisappearing();
				shown.Appeared = page;
				(page as IPageController)?.SendAppearing();
			}
			text.Append($"== {(string.IsNullOrEmpty(page?.Title) ? page?.GetType().Name : page.Title)} ({page?.GetType().Name})");
			if (_windows.Count > 1)
				text.Append($"   [window {_windows.IndexOf(shown) + 1} of {_windows.Count}: {shown.Title}]");
			text.Append('\n');
		}
		var lines = Screen();
		var focused = FrontShown && Dialogs.Top is null ? _front!.Controls.Update(lines) : -1;
		for (var i = 0; i < lines.Count; i++)
			text.Append(i == focused ? "* " : "").Append(lines[i].Line).Append('\n');
		if (Desktop.TrayIcon() is { } tray)
			text.Append($"-- tray icon{(tray.Tip.Length > 0 ? $" \"{tray.Tip}\"" : "")} (tray: click it; tray menu: right-click it)\n");
		return text.ToString();
	});

	// ---- Commands ----

	/// <summary>
	/// Runs one command (see <see cref="Commands"/>) on the UI thread. Returns what it did; what the
	/// app throws goes to the WinUI application's UnhandledException, as an exception in a click
	/// handler does on Windows.
	/// </summary>
	public string Execute(string command) => Dispatcher.Run(async () =>
	{
		try
		{
			return await Run(command);
		}
		catch (Exception ex)
		{
			_output.WriteLine($"! {ex}");
			Microsoft.UI.Xaml.Application.Current?.RaiseUnhandledException(ex);
			return $"failed: {ex.GetBaseException().Message}";
		}
	});

	async Task<string> Run(string command)
	{
		var (verb, rest) = command.Trim().Split(' ', 2) is [var v, var r] ? (v, r.Trim()) : (command.Trim(), "");
		FollowForeground();
		switch (verb)
		{
			case "network" when rest is "on" or "off":
				_network.Set(rest == "on");
				return $"network {rest}";
			case "tray":
				return Tray(rest == "menu");
			case "windows":
				return string.Join('\n', _windows.Select((w, i) => $"{i + 1}. {w.Title}{(w == _front ? " (front)" : "")}{(Desktop.IsWindowVisible(w.Handle) ? "" : " (hidden)")}"));
			case "window" when int.TryParse(rest, out var number) && number >= 1 && number <= _windows.Count:
				if (!Desktop.IsWindowVisible(_windows[number - 1].Handle))
					return $"window {number} is hidden";
				Activate(_windows[number - 1]);
				return $"window {number}";
		}
		if (Dialogs.Top is null && !FrontShown)
			return "no window is shown (tray: click the tray icon)";
		// Using a window is clicking on it: it comes to the foreground.
		if (Dialogs.Top is null && (Desktop.GetForegroundWindow() != _front!.Handle || !_front.Active))
			Activate(_front!);
		var lines = Screen();
		switch (verb)
		{
			case "tap" or "hover":
				var (name, nth) = Numbered(rest);
				var usable = lines.Where(l => l.Tap is not null || verb == "hover").ToList();
				var matches = usable.Where(l => l.Named(name)).ToList();
				if (matches.Count == 0)
					matches = usable.Where(l => l.Name.Contains(name, StringComparison.OrdinalIgnoreCase)).ToList();
				if (matches.Count < nth)
					return lines.Any(l => l.Name.Contains(name, StringComparison.OrdinalIgnoreCase)) ? $"\"{name}\" does not react to a click" : $"nothing shows \"{rest}\"";
				if (verb == "hover")
				{
					HostScreen.Hover(matches[nth - 1].Element);
					return "hovered";
				}
				matches[nth - 1].Tap!();
				return "tapped";
			case "type":
				var split = rest.IndexOf('=');
				if (split < 0)
					return "type NAME=TEXT";
				var (input, inputNth) = Numbered(rest[..split].Trim());
				var inputs = lines.Where(l => l.Type is not null && l.Named(input)).ToList();
				if (inputs.Count < inputNth)
					return $"no entry \"{rest[..split].Trim()}\"";
				inputs[inputNth - 1].Type!(rest[(split + 1)..]);
				return "typed";
			case "enter":
				var (entry, entryNth) = Numbered(rest);
				var entries = lines.Where(l => l.Enter is not null && l.Named(entry)).ToList();
				if (entries.Count < entryNth)
					return $"no entry \"{rest}\"";
				entries[entryNth - 1].Enter!();
				return "entered";
			case "post":
				// The shown page's script posts TEXT (window.chrome.webview.postMessage); the web view's handler
				// hands it to the app as WebView2 gives it, as JSON.
				if (lines.Select(l => l.Element).OfType<Zendavia.Controls.ZendaviaWebViewNS.IZendaviaWebView>().FirstOrDefault() is not { } web)
					return "no web view takes messages";
				web.InvokeMessageReceived(System.Text.Json.JsonSerializer.Serialize(rest));
				return "posted";
			case "back":
				var shown = _front!;
				if (Dialogs.Top is { } dialog)
					dialog.Answer(null);
				// The top modal page takes the back button first, as on a platform (a popup's page dismisses its popup).
				else if (shown.Window.Navigation.ModalStack.LastOrDefault() is { } modal)
				{
					if (!modal.SendBackButtonPressed())
						await shown.Window.Navigation.PopModalAsync();
				}
				else if (shown.Window.Page is Shell shell)
					await shell.GoToAsync("..");
				else
					await (FrontPage(shown)?.Navigation.PopAsync() ?? Task.FromResult<Page>(null!));
				return "back";
			case "key" or "wheel" or "close" when !FrontShown:
				return "no window is shown";
			case "key" when Key(rest) is { } key:
				// A key goes to the focused control of the front window, as WinUI routes it.
				var controls = _front!.Controls;
				controls.Update(Lines(_front));
				var pressed = new KeyRoutedEventArgs(key);
				controls.KeyTarget.RaiseKeyDown(pressed);
				controls.KeyTarget.RaiseKeyUp(new KeyRoutedEventArgs(key));
				// Tab that no handler took moves focus to the next control, as WinUI's own keyboard navigation does.
				if (key == VirtualKey.Tab && !pressed.Handled)
					FocusManager.TryMoveFocus(FocusNavigationDirection.Next, new FindNextElementOptions { SearchRoot = _front.Platform.Content });
				return $"key {key}";
			case "wheel" when rest is "up" or "down":
				// One notch of the wheel: the high word of wParam is +120 turned away from the user.
				Raise<WindowsLifecycle.OnPlatformMessage>(received => received(_front!.Platform,
					new WindowsPlatformMessageEventArgs(_front.Handle, Desktop.WM_MOUSEWHEEL, (nint)((rest == "up" ? 120 : -120) << 16), 0)));
				return $"wheel {rest}";
			case "close":
				// The window's close button: the app may keep it open (the main window goes to the tray).
				if (_front!.Platform.AppWindow.RequestClose())
					_front.Platform.Close();
				return "closed";
			default:
				return Commands;
		}
	}

	/// <summary>"NAME #N" names the Nth of several matches; plain NAME the first.</summary>
	static (string Name, int Nth) Numbered(string text) =>
		Regex.Match(text, @"^(.*?)\s*#(\d+)$") is { Success: true } m && int.Parse(m.Groups[2].Value) > 0 ? (m.Groups[1].Value, int.Parse(m.Groups[2].Value)) : (text, 1);

	/// <summary>A key by its WinUI name (Up, Down, Enter, Escape, Number2 ...); a digit names its number key.</summary>
	static VirtualKey? Key(string name) =>
		name.Length == 1 && char.IsDigit(name[0]) ? VirtualKey.Number0 + (name[0] - '0')
		: Enum.TryParse<VirtualKey>(name, ignoreCase: true, out var key) ? key : null;

	/// <summary>A click on the tray icon, or a right-click, which shows the app's menu as a dialog until an item is picked.</summary>
	string Tray(bool menu)
	{
		if (Desktop.TrayIcon() is not { } tray)
			return "no tray icon";
		Desktop.SendMessage(tray.Window, tray.Message, 0, (nint)(menu ? Desktop.WM_RBUTTONUP : Desktop.WM_LBUTTONUP));
		FollowForeground();
		if (!menu)
			return "tray clicked";
		if (Desktop.ShownMenu() is not { } shown)
			return "no menu";
		Dialogs.Show("tray menu", null, shown.Items.Select(i => i.Text).ToList(), (choice, _) =>
		{
			Desktop.ShownMenu(close: true);
			// The picked item comes to the menu's owner window as WM_COMMAND.
			if (shown.Items.FirstOrDefault(i => i.Text == choice) is { Text: not null } item)
				Desktop.SendMessage(shown.Owner, Desktop.WM_COMMAND, (nint)item.Id, 0);
			FollowForeground();
		});
		return "tray menu";
	}

	/// <summary>
	/// The app's services as a window's context hands them to MAUI, with the dialogs this host
	/// shows for the window's alerts, action sheets and prompts (MAUI asks for them by these keys)
	/// and the animations, ticked on the UI thread by HostTicker.
	/// </summary>
	sealed class HostServices(IServiceProvider services, HostDialogs dialogs, IAnimationManager animations) : IServiceProvider, IKeyedServiceProvider
	{
		public object? GetService(Type serviceType) => serviceType == typeof(IAnimationManager) ? animations : services.GetService(serviceType);

		public object? GetKeyedService(Type serviceType, object? serviceKey) => serviceKey switch
		{
			"Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)dialogs.AlertAsync,
			"Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)dialogs.ActionSheetAsync,
			"Microsoft.Maui.Controls.DisplayPrompt" => (Func<Page, PromptArguments, Task<string>>)dialogs.PromptAsync,
			_ => (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
		};

		public object GetRequiredKeyedService(Type serviceType, object? serviceKey) =>
			GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for the key {serviceKey}.");
	}
}
