using Microsoft.Maui;
using UIElement = Microsoft.UI.Xaml.UIElement;
using Visibility = Microsoft.UI.Xaml.Visibility;
using Border = Microsoft.UI.Xaml.Controls.Border;
using Grid = Microsoft.UI.Xaml.Controls.Grid;

namespace Zendavia.Windowing.Overlays;

/// <summary>
/// Covers the main window's native content with a plain layer while the app starts, so the first
/// shell is not seen half-built. The window's content is moved into a grid under the layer the
/// first time it is shown, and put back on <see cref="Dispose"/>.
/// </summary>
public sealed class WindowsStartupSplashOverlay : IDisposable
{
    private readonly MauiWinUIWindow _window;
    private Grid? _host;
    private Border? _layer;
    private UIElement? _content;

    public WindowsStartupSplashOverlay(MauiWinUIWindow window)
    {
        _window = window;
    }

    public bool IsVisible => _layer?.Visibility == Visibility.Visible;

    public void Show()
    {
        if (_layer is null)
        {
            _content = _window.Content;
            _window.Content = null;
            _layer = new Border();
            _host = new Grid();
            if (_content is not null)
                _host.Children.Add(_content);
            _host.Children.Add(_layer);
            _window.Content = _host;
        }

        _layer.Visibility = Visibility.Visible;
    }

    public void Hide()
    {
        if (_layer is not null)
            _layer.Visibility = Visibility.Collapsed;
    }

    public void Dispose()
    {
        if (_host is null)
            return;

        _host.Children.Clear();
        _window.Content = _content;
        _host = null;
        _layer = null;
        _content = null;
    }
}
