/*
 * Fills a GraphicsView by repeating an image loaded from the assembly's embedded resources.
 * Setting ImageSource makes the drawable dispose the old image and load the new one, then
 * invalidates the view so Draw runs again.
 */
using System.Reflection;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;

namespace Zendavia.Controls;

public class TileableView : GraphicsView
{
    private TileableDrawable _tileableDrawable;
    
    public string ImageSource
    {
        get => (string)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }
    
    public TileableView()
    {
        // A single drawable serves the view for its whole lifetime, and every ImageSource change
        // is routed through it.
        _tileableDrawable = new TileableDrawable();
        Drawable = _tileableDrawable;
    }
    
    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(
            nameof(ImageSource),
            typeof(string),
            typeof(TileableView),
            propertyChanged: OnImageSourceChanged);
    
    private static void OnImageSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (TileableView)bindable;
        control._tileableDrawable.UpdateImageSource((string)newValue);
        control.Invalidate();
    }
}

// 타일 그리기를 담당하는 Drawable 클래스
public class TileableDrawable : IDrawable
{
    private Microsoft.Maui.Graphics.IImage _tileImage;
    
    public void Draw(Microsoft.Maui.Graphics.ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
    {
        // Nothing is drawn until an image has loaded.
        if (_tileImage == null)
            return;
        
        // 이미지를 타일로 반복 그리기
        float imageWidth = _tileImage.Width;
        float imageHeight = _tileImage.Height;
        
        // 가로 방향으로 타일
        for (float x = 0; x < dirtyRect.Width; x += imageWidth)
        {
            // 세로 방향으로 타일
            for (float y = 0; y < dirtyRect.Height; y += imageHeight)
            {
                canvas.DrawImage(_tileImage, x, y, imageWidth, imageHeight);
            }
        }
    }
    
    public void UpdateImageSource(string imageSource)
    {
        // 이전 이미지 정리
        _tileImage?.Dispose();
        _tileImage = null;

        if (string.IsNullOrEmpty(imageSource))
            return;
        
        // 임베드된 리소스에서 이미지 로드
        using var stream = Assembly.GetAssembly(GetType())!.GetManifestResourceStream($"Zendavia.EmbeddedImages.{imageSource}");
        if (stream == null) return;
        _tileImage = Microsoft.Maui.Graphics.Platform.PlatformImage.FromStream(stream);
    }
}
