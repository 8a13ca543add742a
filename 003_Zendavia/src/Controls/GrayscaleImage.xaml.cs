/*
 * Image control that loads its own Source into a SkiaSharp bitmap and keeps two ready-made image
 * sources: the original and a grayscale copy made through a color matrix. Its Source property
 * hides Image.Source, and base.Source is set to one of the two variants according to Grayscale.
 * Toggling Grayscale therefore swaps variants without reloading. Loading runs asynchronously, and
 * a result is dropped if Source changed while it was loading.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using SkiaSharp;
using SkiaSharp.Views.Maui.Controls;

namespace Zendavia.Controls;

public class GrayscaleImage : Image
{
    /// <summary>
    /// A single client is shared by every instance for loading URI sources.
    /// </summary>
    private static readonly HttpClient httpClient = new();
    /// <summary>
    /// Both variants come from the last loaded bitmap. Both are null when nothing is loaded or
    /// decoding failed.
    /// </summary>
    private SKBitmapImageSource originalSource;
    private SKImageImageSource grayscaleSource;

    [TypeConverter(typeof(ImageSourceConverter))]
    public ImageSource Source
    {
        get => (ImageSource)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(
            nameof(Source),
            typeof(ImageSource),
            typeof(GrayscaleImage),
            default,
            BindingMode.OneWay,
            propertyChanged: OnSourceChanged);

    public static readonly BindableProperty GrayscaleProperty =
        BindableProperty.Create(
            nameof(Grayscale),
            typeof(bool),
            typeof(GrayscaleImage),
            false,
            BindingMode.OneWay,
            propertyChanged: OnGrayscaleChanged);

    public bool Grayscale
    {
        get => (bool)GetValue(GrayscaleProperty);
        set => SetValue(GrayscaleProperty, value);
    }

    /// <summary>
    /// Each of R, G and B becomes the same weighted sum 0.2126R + 0.7152G + 0.0722B, and alpha is
    /// kept. For example, pure red (255,0,0) becomes about (54,54,54).
    /// </summary>
    private static readonly float[] grayscaleMatrix =
    [
        0.2126f, 0.7152f, 0.0722f, 0, 0,
        0.2126f, 0.7152f, 0.0722f, 0, 0,
        0.2126f, 0.7152f, 0.0722f, 0, 0,
        0,        0,        0,     1, 0,
    ];

    /// <summary>
    /// A null argument means the current Grayscale value is used.
    /// </summary>
    private void SetSourceVariant(bool? grayscale = null)
    {
        grayscale ??= Grayscale;
        base.Source = grayscale.Value ? grayscaleSource : originalSource;
    }

    /// <summary>
    /// A null bitmap clears both variants. Otherwise the bitmap is drawn through the grayscale
    /// filter onto a surface of the same size.
    /// </summary>
    private void EncodeImageSources(SKBitmap bitmap)
    {
        if (bitmap is null)
        {
            originalSource = null;
            grayscaleSource = null;
            return;
        }

        originalSource = new SKBitmapImageSource { Bitmap = bitmap };

        using var surface = SKSurface.Create(new SKImageInfo(bitmap.Width, bitmap.Height));
        var canvas = surface.Canvas;
        // Clearing to transparent keeps the image's transparent pixels transparent in the copy.
        canvas.Clear(SKColors.Transparent);
        using var paint = new SKPaint { ColorFilter = SKColorFilter.CreateColorMatrix(grayscaleMatrix) };
        canvas.DrawBitmap(bitmap, 0, 0, paint);
        // The snapshot keeps the pixels after the surface is disposed when this method returns.
        var image = surface.Snapshot();
        grayscaleSource = new SKImageImageSource { Image = image };
    }

    private static void OnGrayscaleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GrayscaleImage control)
        {
            return;
        }

        // Any non-bool value falls back to the original variant.
        if (newValue is bool grayscale)
        {
            control.SetSourceVariant(grayscale);
        }
        else
        {
            control.SetSourceVariant(false);
        }
    }

    /// <summary>
    /// The method is async void because property callbacks return void. Load failures are caught
    /// inside LoadBitmapAsync.
    /// </summary>
    private static async void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GrayscaleImage control)
        {
            return;
        }

        // A null source clears both variants, so base.Source becomes null.
        if (newValue is not ImageSource imageSource)
        {
            control.originalSource = null;
            control.grayscaleSource = null;
            control.SetSourceVariant();
            return;
        }

        var bitmap = await LoadBitmapAsync(imageSource);
        // Another Source may have been set during the await. In that case this older result is
        // discarded so that it cannot overwrite the newer image.
        if (!ReferenceEquals(control.Source, imageSource))
        {
            return;
        }
        control.EncodeImageSources(bitmap);
        control.SetSourceVariant();
    }

    /// <summary>
    /// Decodes according to the source type. It returns null for other source types or on any
    /// caught failure, and logs every failure except cancellation.
    /// </summary>
    private static async Task<SKBitmap> LoadBitmapAsync(ImageSource source)
    {
        try
        {
            switch (source)
            {
                case StreamImageSource streamSource:
                    // CancellationToken.None means a stream load cannot be cancelled from here.
                    using (var stream = await streamSource.Stream(CancellationToken.None))
                    {
                        return SKBitmap.Decode(stream);
                    }

                // An embedded resource named "Zendavia.EmbeddedImages." plus the file name is
                // tried first. If none exists, the app package file with the same name is used.
                case FileImageSource fileSource:
                    var fileName = fileSource.File;
                    var assembly = typeof(GrayscaleImage).GetTypeInfo().Assembly;
                    var resourceId = "Zendavia.EmbeddedImages." + fileName;
                    using (var embeddedStream = assembly.GetManifestResourceStream(resourceId))
                    {
                        if (embeddedStream is not null)
                        {
                            return SKBitmap.Decode(embeddedStream);
                        }
                        using (var appStream = await FileSystem.OpenAppPackageFileAsync(fileName))
                        {
                            return SKBitmap.Decode(appStream);
                        }
                    }

                case UriImageSource uriSource:
                    using (var response = await httpClient.GetAsync(uriSource.Uri))
                    using (var httpStream = await response.Content.ReadAsStreamAsync())
                    {
                        return SKBitmap.Decode(httpStream);
                    }

                default:
                    return null;
            }
        }
        catch (TaskCanceledException)
        {
            // Request timed out or was cancelled — not an error.
        }
        catch (HttpRequestException ex)
        {
            GetLogger()?.LogWarning(ex, "GrayscaleImage HTTP error loading image");
        }
        catch (IOException ex)
        {
            GetLogger()?.LogWarning(ex, "GrayscaleImage IO error loading image");
        }
        catch (Exception ex)
        {
            GetLogger()?.LogError(ex, "GrayscaleImage unexpected error loading image");
        }

        return null;
    }

    /// <summary>
    /// Returns null when there is no current application, no service provider or no registered
    /// logger factory. Callers use ?. so logging is then skipped.
    /// </summary>
    private static ILogger GetLogger()
    {
        var services = IPlatformApplication.Current?.Services;
        return services?.GetService<ILoggerFactory>()?.CreateLogger<GrayscaleImage>();
    }
}
