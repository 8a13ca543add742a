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
		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
	}
}

namespace Windows.UI.Text
{
	public struct FontWeight
	{
		public FontWeight(ushort weight) { }
	}

	public enum FontStyle { Italic = 2 }

	[Flags]
	public enum TextDecorations { None = 0, Underline = 1 }
}

namespace Microsoft.UI.Text
{
	using global::Windows.UI.Text;

	public static class FontWeights
	{
		public static FontWeight Normal => new(400);
		public static FontWeight Bold => new(700);
	}
}

namespace Microsoft.UI
{
	using global::Windows.UI;

	/// <summary>Named colours. A class (not static) so that it can appear in a type pattern.</summary>
	public sealed class Colors
	{
		private Colors() { }
		public static Color White => Color.FromArgb(255, 255, 255, 255);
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
	}
}
