// Stands in for Microsoft.UI.Xaml.Media (WinUI 3): brushes, fonts, transforms, the visual tree
// helper and images. Values are kept; nothing is rendered. VisualTreeHelper walks the
// parent/child links the stand-in elements keep.
using Windows.Foundation;

namespace Microsoft.UI.Xaml.Media
{
	public enum Stretch { Fill = 1, Uniform = 2, UniformToFill = 3 }

	public class Brush : DependencyObject { }

	public sealed class SolidColorBrush : Brush
	{
		/// <summary>
		/// The color is dropped here; WinUI's SolidColorBrush keeps it in its Color property.
		/// </summary>
		public SolidColorBrush(global::Windows.UI.Color color) { }
	}

	public sealed class AcrylicBrush : Brush
	{
		public global::Windows.UI.Color TintColor { get; set; }
		public double TintOpacity { get; set; }
		public double? TintLuminosityOpacity { get; set; }
		public global::Windows.UI.Color FallbackColor { get; set; }
	}

	public class FontFamily
	{
		public FontFamily(string familyName) { }
		public static FontFamily XamlAutoFontFamily { get; } = new("Segoe UI");
	}

	public class ImageSource : DependencyObject { }

	public class GeneralTransform : DependencyObject
	{
		public Point TransformPoint(Point point) => TryTransform(point, out var p) ? p : point;
		/// <summary>
		/// This stub moves only the top-left corner and keeps the width and height, whereas WinUI
		/// transforms the whole rectangle and returns the bounds of the result, so a scale or
		/// rotation changes the size there.
		/// </summary>
		public Rect TransformBounds(Rect rect)
		{
			var tl = TransformPoint(new Point(rect.X, rect.Y));
			return new Rect(tl.X, tl.Y, rect.Width, rect.Height);
		}
		public bool TryTransform(Point inPoint, out Point outPoint) { outPoint = TransformCore(inPoint); return true; }
		protected virtual Point TransformCore(Point point) => point;
	}

	/// <summary>An offset transform (layout positions are not computed here, so it is the identity unless given an offset).</summary>
	public sealed class MatrixTransform : GeneralTransform
	{
		public double OffsetX { get; set; }
		public double OffsetY { get; set; }
		protected override Point TransformCore(Point point) => new(point.X + OffsetX, point.Y + OffsetY);
	}

	public static class VisualTreeHelper
	{
		public static DependencyObject GetParent(DependencyObject reference) => (reference as UIElement)?.VisualParent;

		public static int GetChildrenCount(DependencyObject reference) => (reference as UIElement)?.VisualChildren.Count() ?? 0;

		public static DependencyObject GetChild(DependencyObject reference, int childIndex)
			=> (reference as UIElement)?.VisualChildren.ElementAt(childIndex) ?? throw new ArgumentOutOfRangeException(nameof(childIndex));
	}
}

namespace Microsoft.UI.Xaml.Media.Imaging
{
	/// <summary>A bitmap decoded from a stream: the bytes are kept; the pixel size is read from a PNG/JPEG/GIF/BMP header where present.</summary>
	public sealed class BitmapImage : ImageSource
	{
		public BitmapImage() { }
		public int PixelWidth { get; private set; }
		public int PixelHeight { get; private set; }
		public byte[] Bytes { get; private set; }

		public global::Windows.Foundation.IAsyncAction SetSourceAsync(global::Windows.Storage.Streams.IRandomAccessStream streamSource)
		{
			var stream = streamSource.AsStreamForRead();
			using var ms = new MemoryStream();
			stream.CopyTo(ms);
			Bytes = ms.ToArray();
			(PixelWidth, PixelHeight) = ReadSize(Bytes);
			return new global::Windows.Foundation.TaskAsyncAction(Task.CompletedTask);
		}

		private static (int, int) ReadSize(byte[] b)
		{
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 0x50 && b[2] == 0x4E && b[3] == 0x47)
				return ((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
			if (b.Length >= 10 && b[0] == (byte)'G' && b[1] == (byte)'I' && b[2] == (byte)'F')
				return (b[6] | (b[7] << 8), b[8] | (b[9] << 8));
			if (b.Length >= 26 && b[0] == (byte)'B' && b[1] == (byte)'M')
				return (BitConverter.ToInt32(b, 18), Math.Abs(BitConverter.ToInt32(b, 22)));
			if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
			{
				var i = 2;
				while (i + 9 < b.Length)
				{
					if (b[i] != 0xFF) { i++; continue; }
					var marker = b[i + 1];
					var len = (b[i + 2] << 8) | b[i + 3];
					if (marker is >= 0xC0 and <= 0xCF and not 0xC4 and not 0xC8 and not 0xCC)
						return ((b[i + 7] << 8) | b[i + 8], (b[i + 5] << 8) | b[i + 6]);
					i += 2 + len;
				}
			}
			return (0, 0);
		}
	}
}
