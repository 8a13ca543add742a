// Stand-in for SkiaSharp.Views.Maui.Controls' SKBitmapImageSource and SKImageImageSource (the package
// is not served here). Each is an image source that MAUI loads as a PNG stream encoded from the Skia
// bitmap or image it holds.
using Microsoft.Maui.Controls;

namespace SkiaSharp.Views.Maui.Controls;

public sealed class SKBitmapImageSource : StreamImageSource
{
	public static readonly BindableProperty BitmapProperty = BindableProperty.Create(
		nameof(Bitmap), typeof(SKBitmap), typeof(SKBitmapImageSource), null,
		propertyChanged: (b, _, _) => ((SKBitmapImageSource)b).OnSourceChanged());

	public SKBitmapImageSource()
		=> Stream = _ => Task.FromResult(Bitmap is { } bitmap ? SkiaPng.Encode(bitmap) : System.IO.Stream.Null);

	public SKBitmap? Bitmap
	{
		get => (SKBitmap?)GetValue(BitmapProperty);
		set => SetValue(BitmapProperty, value);
	}

	public override bool IsEmpty => Bitmap is null;
}

public sealed class SKImageImageSource : StreamImageSource
{
	public static readonly BindableProperty ImageProperty = BindableProperty.Create(
		nameof(Image), typeof(SKImage), typeof(SKImageImageSource), null,
		propertyChanged: (b, _, _) => ((SKImageImageSource)b).OnSourceChanged());

	public SKImageImageSource()
		=> Stream = _ => Task.FromResult(Image is { } image ? SkiaPng.Encode(image) : System.IO.Stream.Null);

	public SKImage? Image
	{
		get => (SKImage?)GetValue(ImageProperty);
		set => SetValue(ImageProperty, value);
	}

	public override bool IsEmpty => Image is null;
}

static class SkiaPng
{
	public static Stream Encode(SKBitmap bitmap)
	{
		using var image = SKImage.FromBitmap(bitmap);
		return Encode(image);
	}

	public static Stream Encode(SKImage image)
	{
		using var data = image.Encode(SKEncodedImageFormat.Png, 100);
		var stream = new MemoryStream();
		data.SaveTo(stream);
		stream.Position = 0;
		return stream;
	}
}
