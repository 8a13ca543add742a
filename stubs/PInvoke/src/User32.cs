// Stand-in for PInvoke.User32 (the package is not served here). These are Win32 window calls of the
// Windows host. Showing a window, bringing it to the foreground and reading the pointer go to
// user32.dll as the package's do (stubs/WinUI/native stands in for it); the icon calls do nothing and
// answer as Win32 does when there is no such icon (zero handle).
using System.Runtime.InteropServices;

namespace PInvoke;

public static partial class User32
{
	public enum ImageType
	{
		IMAGE_ICON = 1,
	}

	[Flags]
	public enum LoadImageFlags : uint
	{
		LR_LOADFROMFILE = 0x0010,
	}

	public enum WindowMessage
	{
		WM_SETICON = 0x0080,
	}

	public enum WindowShowStyle
	{
		SW_HIDE = 0,
		SW_SHOW = 5,
		SW_MINIMIZE = 6,
		SW_RESTORE = 9,
	}

	public struct POINT
	{
		public int x;
		public int y;
	}

	/// <summary>Loads an icon or image; no native image can be made here, so the handle is zero.</summary>
	public static nint LoadImage(nint hInst, ReadOnlySpan<char> name, ImageType type, int cx, int cy, LoadImageFlags fuLoad) => 0;

	/// <summary>Sends a message to a window; there is no native window to answer, so the result is zero.</summary>
	public static nint SendMessage(nint hWnd, WindowMessage wMsg, nint wParam, nint lParam) => 0;

	/// <summary>Shows, hides or restores a window; answers whether it was visible before.</summary>
	[DllImport("user32.dll")]
	public static extern bool ShowWindow(nint hWnd, WindowShowStyle nCmdShow);

	[DllImport("user32.dll")]
	public static extern bool SetForegroundWindow(nint hWnd);

	[DllImport("user32.dll")]
	public static extern bool GetCursorPos(out POINT lpPoint);
}
