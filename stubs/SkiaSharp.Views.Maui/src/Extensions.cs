// Stand-in for SkiaSharp.Views.Maui.Extensions (the package is not served here).
using Microsoft.Maui.Graphics;

namespace SkiaSharp.Views.Maui;

public static class Extensions
{
	/// <summary>The same colour as a Skia colour (8 bits a channel).</summary>
	public static SKColor ToSKColor(this Color color)
		=> new((byte)(color.Red * 255), (byte)(color.Green * 255), (byte)(color.Blue * 255), (byte)(color.Alpha * 255));
}
