// Stands in for the desktop around the app's windows (the Windows shell and WinUI's input): which
// window is shown and in the foreground and the tray icon with its menu (kept by the user32 and
// shell32 stand-ins in stubs/WinUI/native), and the WinUI controls a page is drawn with, between
// which keyboard focus moves.
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Button = Microsoft.UI.Xaml.Controls.Button;

namespace Zendavia.Host;

static class Desktop
{
	const string User32 = "user32.dll";
	public const uint WM_SIZE = 0x0005, WM_ACTIVATE = 0x0006, WM_SETFOCUS = 0x0007, WM_SHOWWINDOW = 0x0018;
	public const uint WM_COMMAND = 0x0111, WM_LBUTTONUP = 0x0202, WM_RBUTTONUP = 0x0205, WM_MOUSEWHEEL = 0x020A;
	public const int SW_SHOW = 5;

	[DllImport(User32)] public static extern bool ShowWindow(nint hwnd, int command);
	[DllImport(User32)] public static extern bool IsWindowVisible(nint hwnd);
	[DllImport(User32)] public static extern bool SetForegroundWindow(nint hwnd);
	[DllImport(User32)] public static extern nint GetForegroundWindow();
	[DllImport(User32, EntryPoint = "SendMessageW")] public static extern nint SendMessage(nint hwnd, uint message, nint wParam, nint lParam);
	[DllImport(User32)] static extern int GetMenuItemCount(nint menu);
	[DllImport(User32)] static extern uint GetMenuItemID(nint menu, int position);
	[DllImport(User32, EntryPoint = "GetMenuStringW", CharSet = CharSet.Unicode)] static extern int GetMenuString(nint menu, uint position, char[] text, int size, uint flags);
	[DllImport(User32)] static extern nint DesktopShownMenu(out nint owner, int close);
	[DllImport("shell32.dll", CharSet = CharSet.Unicode)] static extern int DesktopTrayIcon(out nint hwnd, out uint callbackMessage, out nint icon, char[] tip);

	/// <summary>The tray icon the app added: the window its clicks go to, their message and its tool tip.</summary>
	public static (nint Window, uint Message, string Tip)? TrayIcon()
	{
		var tip = new char[128];
		return DesktopTrayIcon(out var window, out var message, out _, tip) != 0 ? (window, message, Text(tip)) : null;
	}

	/// <summary>The popup menu the app shows (its owner window and items), if any; closing forgets it.</summary>
	public static (nint Owner, List<(uint Id, string Text)> Items)? ShownMenu(bool close = false)
	{
		var menu = DesktopShownMenu(out var owner, close ? 1 : 0);
		if (menu == 0)
			return null;
		var items = new List<(uint, string)>();
		for (var i = 0; i < GetMenuItemCount(menu); i++)
		{
			var text = new char[64];
			GetMenuString(menu, (uint)i, text, text.Length, 0x400 /* MF_BYPOSITION */);
			items.Add((GetMenuItemID(menu, i), Text(text)));
		}
		return (owner, items);
	}

	static string Text(char[] text) => new(text, 0, Array.IndexOf(text, '\0') is var end and >= 0 ? end : text.Length);
}

/// <summary>
/// The WinUI controls a window's page is drawn with (what MAUI's handlers make on Windows): one for
/// each line that can be clicked or typed into, under the window's root element, so that keyboard
/// focus moves between them; a click on a control does what a click on its line does.
/// </summary>
sealed class PageControls(Panel root)
{
	readonly List<string> _shown = [];

	/// <summary>Brings the controls up to the lines; answers which line has keyboard focus (-1 for none).</summary>
	public int Update(IReadOnlyList<Shown> lines)
	{
		var usable = lines.Select((line, index) => (Line: line, Index: index)).Where(l => l.Line.Tap is not null || l.Line.Type is not null).ToList();
		if (!usable.Select(u => u.Line.Line).SequenceEqual(_shown))
		{
			var focusedLine = Focused() is var at and >= 0 ? _shown[at] : null;
			root.Children.Clear();
			_shown.Clear();
			foreach (var (line, _) in usable)
			{
				Control control = line.Type is not null ? new TextBox() : new Button();
				if (control is Button button)
					button.Click += (sender, _) => ((Shown)((FrameworkElement)sender).Tag).Tap?.Invoke();
				root.Children.Add(control);
				_shown.Add(line.Line);
			}
			if (focusedLine is not null && _shown.IndexOf(focusedLine) is var again and >= 0)
				root.Children[again].Focus(FocusState.Keyboard);
		}
		for (var i = 0; i < usable.Count; i++)
		{
			var control = (FrameworkElement)root.Children[i];
			control.Tag = usable[i].Line;
			control.DataContext = usable[i].Line.Element;
		}
		return Focused() is var focused and >= 0 ? usable[focused].Index : -1;
	}

	/// <summary>The element keys go to: the focused control, else the root.</summary>
	public UIElement KeyTarget => root.XamlRoot is { } xamlRoot && FocusManager.GetFocusedElement(xamlRoot) is UIElement focused ? focused : root;

	int Focused() => root.XamlRoot is { } xamlRoot && FocusManager.GetFocusedElement(xamlRoot) is UIElement focused ? root.Children.IndexOf(focused) : -1;
}
