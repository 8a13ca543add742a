using Microsoft.UI.Xaml;

namespace Zendavia.Controls;

/// <summary>
/// Ermittelt Window-Koordinaten und BaseSpace-Rechteck der ViewBox.
/// </summary>
public static class BoundsHelper
{
    /// <summary>
    /// Versucht die echten Bildschirm-Grenzen des übergebenen VisualElements in Window-Koordinaten zu bestimmen.
    /// Fällt auf leere Grenzen zurück, wenn keine Handler oder Plattform-Controls verfügbar sind.
    /// </summary>
    /// <param name="ve">Visualelement welches angefragt wird.</param>
    /// <param name="window">Window in welchem sich das <see cref="VisualElement"/> befindet.</param>
    /// <returns>Die gemessenen Grenzen <see cref="RectD"/>.</returns>
    public static RectD GetBoundsInWindow(VisualElement? ve, Microsoft.Maui.Controls.Window? window)
    {
        // Any missing handler, native control or window content yields an empty rectangle instead
        // of an exception, so callers only need to check IsEmpty.
        if (ve?.Handler?.PlatformView is not FrameworkElement fe) return RectD.Empty;
        if (window?.Handler?.PlatformView is not Microsoft.Maui.MauiWinUIWindow winUI) return RectD.Empty;
        if (winUI.Content is not FrameworkElement root) return RectD.Empty;

        var rectSelf = new Windows.Foundation.Rect(0, 0, fe.ActualWidth, fe.ActualHeight);
        // An element that has not been measured yet has zero size; transforming it would only give
        // a meaningless empty rectangle.
        if (rectSelf.Width <= 0 || rectSelf.Height <= 0) return RectD.Empty;

        try
        {
            // The transform can fail when the element is not in the same visual tree as the window
            // content, which is why the catch falls back to empty.
            Windows.Foundation.Rect t = fe.TransformToVisual(root).TransformBounds(rectSelf);
            return new RectD(t.X, t.Y, t.Width, t.Height);
        }
        catch
        {
            return RectD.Empty;
        }
    }

    /// <summary>
    /// Bestimmt die Transformation der <see cref="ViewboxPresenter"/> im Koordinatensystem des Windows.
    /// </summary>
    /// <param name="win">Window in welchem sich der presenter befindet.</param>
    /// <param name="presenter">Der presenter, dessen Skalierung und Inhaltsrechteck bestimmt werden.</param>
    /// <returns>Skalierungsfaktor und Inhaltsrechteck in Window-Koordinaten.</returns>
    public static (double scale, RectD contentRectWin) GetViewboxTransformInWindow(Microsoft.Maui.Controls.Window win, ViewboxPresenter presenter)
    {
        // Without an enforced size there is no content to place, so scale 1 with a default
        // rectangle means no transform.
        if (win is null || presenter.EnforcedWidth <= 0 || presenter.EnforcedHeight <= 0)
            return (1.0, default);

        RectD presenterBounds = GetBoundsInWindow(presenter, win);
        if (presenterBounds.IsEmpty)
            return (1.0, default);

        // A non-positive base size falls back to 1920x1080 so the divisions below never divide by
        // zero.
        double baseW = presenter.BaseWidth <= 0 ? 1920 : presenter.BaseWidth;
        double baseH = presenter.BaseHeight <= 0 ? 1080 : presenter.BaseHeight;

        double sX = presenterBounds.Width / baseW;
        double sY = presenterBounds.Height / baseH;
        // The smaller factor keeps the whole content visible. Example: 960x720 over 1920x1080
        // gives 0.5 and 0.667, so scale is 0.5.
        double scale = Math.Min(sX, sY);

        double contentW = presenter.EnforcedWidth * scale;
        double contentH = presenter.EnforcedHeight * scale;
        // Centres the scaled content. Example: width 960, content 1920*0.5=960 gives offset 0;
        // height 720, content 540 gives offset 90.
        double offX = presenterBounds.Left + (presenterBounds.Width - contentW) * 0.5;
        double offY = presenterBounds.Top + (presenterBounds.Height - contentH) * 0.5;

        var rectContentWin = new RectD(offX, offY, contentW, contentH);
        return (scale, rectContentWin);
    }

    /// <summary>
    /// Umrechnung eines Window-Rechtecks in den BaseSpace des Inhalts.
    /// </summary>
    public static Microsoft.Maui.Graphics.Rect ToBase(RectD windowRect, RectD contentRectWin, double scale)
    {
        // Guards against division by a non-positive scale and against unmeasured input.
        if (windowRect.IsEmpty || contentRectWin.IsEmpty || scale <= 0)
            return Microsoft.Maui.Graphics.Rect.Zero;

        // Inverse of the centring: subtract the content origin, then divide by scale. Example:
        // window x 100, content left 0, scale 0.5 gives base x 200.
        double x = (windowRect.Left - contentRectWin.Left) / scale;
        double y = (windowRect.Top  - contentRectWin.Top) / scale;
        double w = windowRect.Width / scale;
        double h = windowRect.Height / scale;
        return new Microsoft.Maui.Graphics.Rect(x, y, w, h);
    }

    public readonly struct RectD
    {
        public readonly double X, Y, Width, Height;
        public RectD(double x, double y, double w, double h) { X = x; Y = y; Width = w; Height = h; }
        public static readonly RectD Empty = new(0,0,0,0);
        public double Left => X; 
        public double Top => Y; 
        public double Right => X + Width; 
        public double Bottom => Y + Height;
        public double CenterX => X + Width * 0.5; 
        public double CenterY => Y + Height * 0.5;
        /// <summary>
        /// A zero or negative width or height counts as empty, not only the Empty instance.
        /// </summary>
        public bool IsEmpty => Width <= 0 || Height <= 0;
    }
}
