// Stand-in for PInvoke.User32 (the package is not served here). These are Win32 window calls of the
// Windows host; the headless host has no native windows, so each call does nothing and answers as
// Win32 does when there is no such window (zero handle, FALSE).
namespace PInvoke;

public static partial class User32
{
	public enum ImageType
	{
		IMAGE_BITMAP = 0,
		IMAGE_ICON = 1,
		IMAGE_CURSOR = 2,
	}

	[Flags]
	public enum LoadImageFlags : uint
	{
		LR_DEFAULTCOLOR = 0x0000,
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

	/// <summary>Shows, hides or restores a window; with no native window it was not visible before (FALSE).</summary>
	public static bool ShowWindow(nint hWnd, WindowShowStyle nCmdShow) => false;

	/// <summary>Brings a window to the foreground; with no native window this fails (FALSE).</summary>
	public static bool SetForegroundWindow(nint hWnd) => false;

	/// <summary>Reads the mouse position; there is no desktop cursor here, so this fails (FALSE).</summary>
	public static bool GetCursorPos(out POINT lpPoint)
	{
		lpPoint = default;
		return false;
	}
}
