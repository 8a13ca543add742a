// Stands in for the WinRT Windows.UI and Windows.UI.Text value types (Color, FontWeight, FontStyle,
// TextDecorations) and Microsoft.UI's Colors, WindowId and Win32Interop (window handle to id).
namespace Windows.UI
{
	public struct Color : IEquatable<Color>
	{
		public byte A;
		public byte R;
		public byte G;
		public byte B;
		public static Color FromArgb(byte a, byte r, byte g, byte b) => new() { A = a, R = r, G = g, B = b };
		public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;
		public override bool Equals(object obj) => obj is Color c && Equals(c);
		public override int GetHashCode() => HashCode.Combine(A, R, G, B);
		public static bool operator ==(Color x, Color y) => x.Equals(y);
		public static bool operator !=(Color x, Color y) => !x.Equals(y);
		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
	}
}

namespace Windows.UI.Text
{
	public struct FontWeight
	{
		public FontWeight(ushort weight) { Weight = weight; }
		public ushort Weight;
	}

	public enum FontStyle { Normal = 0, Oblique = 1, Italic = 2 }

	[Flags]
	public enum TextDecorations { None = 0, Underline = 1, Strikethrough = 2 }
}

namespace Microsoft.UI.Text
{
	using global::Windows.UI.Text;

	public static class FontWeights
	{
		public static FontWeight Thin => new(100);
		public static FontWeight Light => new(300);
		public static FontWeight Normal => new(400);
		public static FontWeight Medium => new(500);
		public static FontWeight SemiBold => new(600);
		public static FontWeight Bold => new(700);
		public static FontWeight ExtraBold => new(800);
		public static FontWeight Black => new(900);
	}
}

namespace Microsoft.UI
{
	using global::Windows.UI;

	/// <summary>Named colours. A class (not static) so that it can appear in a type pattern.</summary>
	public sealed class Colors
	{
		private Colors() { }
		public static Color Transparent => Color.FromArgb(0, 255, 255, 255);
		public static Color White => Color.FromArgb(255, 255, 255, 255);
		public static Color Black => Color.FromArgb(255, 0, 0, 0);
		public static Color Red => Color.FromArgb(255, 255, 0, 0);
		public static Color DimGray => Color.FromArgb(255, 105, 105, 105);
		public static Color Gray => Color.FromArgb(255, 128, 128, 128);
	}

	public struct WindowId : IEquatable<WindowId>
	{
		public WindowId(ulong value) { Value = value; }
		public ulong Value;
		public bool Equals(WindowId other) => Value == other.Value;
		public override bool Equals(object obj) => obj is WindowId w && Equals(w);
		public override int GetHashCode() => Value.GetHashCode();
	}

	/// <summary>Window handles here are the numbers WinRT.Interop.WindowNative hands out.</summary>
	public static class Win32Interop
	{
		public static WindowId GetWindowIdFromWindow(nint hwnd) => new((ulong)hwnd);
		public static nint GetWindowFromWindowId(WindowId windowId) => (nint)windowId.Value;
	}
}
