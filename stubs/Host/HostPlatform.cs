// Stands in for the platform that starts a MAUI app (what WinUI does on Windows): it builds the
// app through MauiProgram.CreateMauiApp(), asks it for its window, and shows the current page as
// text, one line per visible label, entry, button or list item. Commands tap, type and go back.
using System.Collections;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.LifecycleEvents;

namespace Zendavia.Host;

public sealed class HostPlatform : IPlatformApplication, IDisposable
{
	public HostDispatcher Dispatcher { get; }
	public IServiceProvider Services { get; private set; } = null!;
	public IApplication Application { get; private set; } = null!;
	public Window Window { get; private set; } = null!;
	Page? _appeared;

	HostPlatform(TextWriter output) => Dispatcher = new HostDispatcher(output);

	/// <summary>Starts the app on its own UI thread and returns once it has its window.</summary>
	public static HostPlatform Start(string dataDirectory, TextWriter output, Func<string?> readPath)
	{
		var host = new HostPlatform(output);
		DispatcherProvider.SetCurrent(host.Dispatcher);
		HostEssentials.Install(dataDirectory, host.Dispatcher, output, readPath);
		host.Dispatcher.Run(() =>
		{
			var mauiApp = MauiProgram.CreateMauiApp();
			host.Services = mauiApp.Services;
			IPlatformApplication.Current = host;
			host.Application = mauiApp.Services.GetRequiredService<IApplication>();
			var context = new MauiContext(mauiApp.Services);
			host.Window = (Window)host.Application.CreateWindow(new ActivationState(context));
			// The window's handler carries the context through which Shell builds its pages.
			var handler = new HostWindowHandler();
			handler.SetMauiContext(context);
			host.Window.Handler = handler;
			((IWindow)host.Window).Created();
			mauiApp.Services.GetRequiredService<ILifecycleEventService>().InvokeEvents<WindowsLifecycle.OnWindowCreated>(
				nameof(WindowsLifecycle.OnWindowCreated), created => created(handler.PlatformView));
			((IWindow)host.Window).Activated();
			return 0;
		});
		return host;
	}

	/// <summary>Closes the app: its UI thread runs nothing more, so it no longer touches what the process shares.</summary>
	public void Dispose() => Dispatcher.Stop();

	/// <summary>The page in front: the top modal page, else the shell's or navigation's current one.</summary>
	public Page? CurrentPage => Dispatcher.Run(FrontPage);

	static readonly BindablePropertyKey WindowKey = (BindablePropertyKey)typeof(VisualElement)
		.GetField("WindowPropertyKey", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;

	Page? FrontPage()
	{
		var front = PageInFront();
		// Shown in the window, as a platform's page renderer would attach it.
		if (front is { Window: null })
			front.SetValue(WindowKey, Window);
		return front;
	}

	Page? PageInFront()
	{
		Page? page = Window.Navigation.ModalStack.LastOrDefault() ?? Window.Page;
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

	/// <summary>The current page as text; the page in front gets its Appearing as on a platform.</summary>
	public string Render() => Dispatcher.Run(() =>
	{
		var page = FrontPage();
		if (page is null)
			return "(no page)";
		if (page != _appeared)
		{
			if (_appeared is IPageController old)
				old.SendDisappearing();
			_appeared = page;
			((IPageController)page).SendAppearing();
		}
		var text = new StringBuilder($"== {page.Title ?? page.GetType().Name} ({page.GetType().Name})\n");
		foreach (var (line, _) in Lines(page))
			text.Append(line).Append('\n');
		return text.ToString();
	});

	/// <summary>Each visible element that shows text, with the element.</summary>
	static IEnumerable<(string Line, Element Element)> Lines(Element element)
	{
		if (element is VisualElement { IsVisible: false })
			yield break;
		var line = element switch
		{
			Button button => $"[button] {button.Text}",
			Entry entry => $"[entry] {Name(entry)}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}",
			Editor editor => $"[editor] {Name(editor)}: {editor.Text}",
			SearchBar search => $"[entry] {Name(search)}: {search.Text}",
			CheckBox check => $"[check] {check.AutomationId}: {(check.IsChecked ? "on" : "off")}",
			Switch toggle => $"[check] {toggle.AutomationId}: {(toggle.IsToggled ? "on" : "off")}",
			Picker picker => $"[picker] {picker.Title}: {picker.SelectedItem}",
			Label label when !string.IsNullOrWhiteSpace(label.Text ?? label.FormattedText?.ToString()) =>
				$"{(Tappable(label) ? "[tap] " : "")}{label.Text ?? label.FormattedText?.ToString()}",
			_ => null,
		};
		if (line is not null)
			yield return (line, element);
		if (element is ItemsView items && items.ItemsSource is IEnumerable source)
		{
			foreach (var item in source)
			{
				var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
				if (template?.CreateContent() is not Element content)
				{
					yield return ($"[item] {item}", new ItemElement(items, item));
					continue;
				}
				content.BindingContext = item;
				content.Parent = items;
				var shown = false;
				foreach (var inner in Lines(content))
				{
					shown = true;
					yield return (inner.Line.StartsWith('[') ? inner.Line : $"[item] {inner.Line}", inner.Element is Label ? new ItemElement(items, item, inner.Element) : inner.Element);
				}
				if (!shown)
					yield return ($"[item] {item}", new ItemElement(items, item));
			}
			yield break;
		}
		foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
			foreach (var inner in Lines(child))
				yield return inner;
	}

	static string Name(InputView view) => view.Placeholder ?? view.AutomationId ?? "";

	static bool Tappable(Element? element)
	{
		for (; element is not null and not Page; element = element.Parent)
			if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || CommandOf(element) is not null)
				return true;
		return false;
	}

	static ICommand? CommandOf(Element element) =>
		element.GetType().GetProperty("Command")?.GetValue(element) as ICommand;

	/// <summary>The window's platform side: the WinUI window stand-in, with no screen behind it.</summary>
	sealed class HostWindowHandler() : ElementHandler<IWindow, MauiWinUIWindow>(ElementMapper)
	{
		protected override MauiWinUIWindow CreatePlatformElement() => new() { Content = new Microsoft.UI.Xaml.Controls.Grid() };
	}

	/// <summary>A list item, shown by its template or its text; tapping it selects it.</summary>
	sealed class ItemElement(ItemsView items, object item, Element? shown = null) : Element
	{
		public void Tap()
		{
			if (shown is not null && Tappable(shown))
			{
				TapElement(shown);
				return;
			}
			if (items is SelectableItemsView selectable)
				selectable.SelectedItem = item;
		}
	}

	/// <summary>Runs one command: tap TEXT, type NAME=TEXT, back. Returns what it did.</summary>
	public string Execute(string command) => Dispatcher.Run(async () =>
	{
		var page = FrontPage();
		if (page is null)
			return "no page";
		var (verb, rest) = command.Trim().Split(' ', 2) is [var v, var r] ? (v, r.Trim()) : (command.Trim(), "");
		switch (verb)
		{
			case "tap":
				var target = Lines(page).FirstOrDefault(l => Text(l.Line).Equals(rest, StringComparison.OrdinalIgnoreCase)).Element
					?? Lines(page).FirstOrDefault(l => Text(l.Line).Contains(rest, StringComparison.OrdinalIgnoreCase)).Element;
				if (target is null)
					return $"nothing shows \"{rest}\"";
				if (target is ItemElement item)
					item.Tap();
				else
					TapElement(target);
				return "tapped";
			case "type":
				var split = rest.IndexOf('=');
				if (split < 0)
					return "type NAME=TEXT";
				var name = rest[..split].Trim();
				var input = Lines(page).Select(l => l.Element).OfType<InputView>()
					.FirstOrDefault(i => string.Equals(i.Placeholder, name, StringComparison.OrdinalIgnoreCase) || string.Equals(i.AutomationId, name, StringComparison.OrdinalIgnoreCase));
				if (input is null)
					return $"no entry \"{name}\"";
				input.Text = rest[(split + 1)..];
				return "typed";
			case "back":
				if (Window.Navigation.ModalStack.Count > 0)
					await Window.Navigation.PopModalAsync();
				else if (Window.Page is Shell shell)
					await shell.GoToAsync("..");
				else
					await page.Navigation.PopAsync();
				return "back";
			default:
				return "commands: tap TEXT | type NAME=TEXT | back | show | quit";
		}
	});

	/// <summary>The text a command names a line by: its text, or an input's name.</summary>
	static string Text(string line)
	{
		var text = line.StartsWith('[') ? line[(line.IndexOf(']') + 1)..].Trim() : line;
		return line.StartsWith("[item]") || line.StartsWith("[button]") || line.StartsWith("[tap]") || !line.StartsWith('[') ? text : text.Split(':')[0].Trim();
	}

	/// <summary>Taps an element as a pointer would: a button clicks, else the nearest tap gesture or command runs.</summary>
	static void TapElement(Element element)
	{
		for (Element? e = element; e is not null and not Page; e = e.Parent)
		{
			if (e is Button button)
			{
				((IButtonController)button).SendClicked();
				return;
			}
			if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is { } tap)
			{
				typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance)!
					.Invoke(tap, [view, null]);
				return;
			}
			if (CommandOf(e) is { } command)
			{
				var parameter = e.GetType().GetProperty("CommandParameter")?.GetValue(e);
				if (command.CanExecute(parameter))
					command.Execute(parameter);
				return;
			}
		}
	}
}
