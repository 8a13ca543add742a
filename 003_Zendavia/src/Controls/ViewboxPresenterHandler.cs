/*
 * Hosts a view's content inside a native WinUI Viewbox, which scales the content to the space
 * available. The content is converted to a native element, centred, and given a fixed size equal
 * to the enforced size divided by the scale factor. Loading, platform and virtual size changes,
 * XamlRoot changes and sizing-property mappings all run the same two steps. First an adaptive pass
 * measures the container and writes the enforced size back to the view. Then the native child is
 * resized and re-measured. Writing the enforced size re-enters the mapper, so a re-entrancy flag
 * and a cache of the last inputs stop that loop.
 */
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using VbStretchDirection = Microsoft.UI.Xaml.Controls.StretchDirection;
using VbFrameworkElement = Microsoft.UI.Xaml.FrameworkElement;
using HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment;
using VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment;

namespace Zendavia.Controls;

public sealed class ViewboxPresenterHandler : ViewHandler<ViewboxPresenter, Microsoft.UI.Xaml.Controls.Viewbox>
{
    /// <summary>
    /// All five sizing properties share one mapping path. AllowUpscale drives the Viewbox stretch
    /// direction rather than a property of the same name.
    /// </summary>
    public static readonly IPropertyMapper<ViewboxPresenter, ViewboxPresenterHandler> Mapper = new PropertyMapper<ViewboxPresenter, ViewboxPresenterHandler>(ViewHandler.ViewMapper)
    {
        [nameof(ViewboxPresenter.Content)] = MapContent,
        [nameof(ViewboxPresenter.AllowUpscale)] = MapStretchDirection,
        [nameof(ViewboxPresenter.Stretch)] = MapStretch,
        [nameof(ViewboxPresenter.EnforcedWidth)] = MapSizingProperty,
        [nameof(ViewboxPresenter.EnforcedHeight)] = MapSizingProperty,
        [nameof(ViewboxPresenter.ScaleFactor)] = MapSizingProperty,
        [nameof(ViewboxPresenter.BaseWidth)] = MapSizingProperty,
        [nameof(ViewboxPresenter.BaseHeight)] = MapSizingProperty,
    };

    private IView? _logicalChild;
    private FrameworkElement? _nativeChild;
    private Microsoft.UI.Xaml.XamlRoot? _subscribedXamlRoot;
    /// <summary>
    /// Set during the adaptive pass because SetEnforcedIfChanged re-enters through
    /// MapSizingProperty. The nested UpdateAdaptiveBaseFromPlatform returns at once, but the nested
    /// ApplySizeAndRefresh still runs.
    /// </summary>
    private bool _inAdaptiveUpdate;
    /// <summary>
    /// Container size, base size and adaptive flag of the last adaptive pass; container changes
    /// under half a pixel with the same base and flag are ignored so repeated size events do no work.
    /// </summary>
    private (double width, double height, double baseWidth, double baseHeight, bool expand) _lastContainer;

    /// <summary>
    /// Subtracted from the container height in every branch of GetContainerSize, and clamped so the
    /// height never goes below 0.
    /// </summary>
    private const double ChromeOffset = 32;

    public ViewboxPresenterHandler() : base(Mapper) { }

    protected override Microsoft.UI.Xaml.Controls.Viewbox CreatePlatformView() =>
        new()
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
        };

    protected override void ConnectHandler(Microsoft.UI.Xaml.Controls.Viewbox platformView)
    {
        base.ConnectHandler(platformView);
        platformView.SizeChanged += OnPlatformSizeChanged;
        platformView.Loaded += OnPlatformLoaded;
        platformView.Unloaded += OnPlatformUnloaded;
        if (VirtualView is not null) VirtualView.SizeChanged += OnVirtualSizeChanged;

        // Sizing is not mapped here; it runs later from the Loaded and size-change handlers.
        if (VirtualView is not null)
        {
            MapStretchDirection(this, VirtualView);
            MapStretch(this, VirtualView);
            MapContent(this, VirtualView);
        }
    }

    protected override void DisconnectHandler(Microsoft.UI.Xaml.Controls.Viewbox platformView)
    {
        platformView.SizeChanged -= OnPlatformSizeChanged;
        platformView.Loaded -= OnPlatformLoaded;
        platformView.Unloaded -= OnPlatformUnloaded;

        // The XamlRoot.Changed handler would otherwise keep calling into this handler after it is
        // disconnected.
        UnsubscribeFromXamlRoot();

        if (VirtualView is not null) VirtualView.SizeChanged -= OnVirtualSizeChanged;

        // The native child is detached from the Viewbox before its own handler is disconnected.
        platformView.Child = null;
        _nativeChild = null;

        _logicalChild?.Handler?.DisconnectHandler();
        _logicalChild = null;

        base.DisconnectHandler(platformView);
    }

    private void OnPlatformLoaded(object s, RoutedEventArgs e)
    {
        // XamlRoot is only available once the element is loaded, so the subscription is made here
        // rather than in ConnectHandler.
        SubscribeToXamlRoot((PlatformView as Microsoft.UI.Xaml.UIElement)?.XamlRoot);
        UpdateAdaptiveBaseFromPlatform();
        ApplySizeAndRefresh();
    }

    private void OnPlatformUnloaded(object s, RoutedEventArgs e)
    {
        UnsubscribeFromXamlRoot();
    }

    private void SubscribeToXamlRoot(Microsoft.UI.Xaml.XamlRoot? root)
    {
        // Subscribing to the same root again does nothing. A different root replaces the old
        // subscription, and a null root only removes it.
        if (_subscribedXamlRoot == root) return;
        UnsubscribeFromXamlRoot();
        if (root is null) return;
        _subscribedXamlRoot = root;
        root.Changed += OnXamlRootChanged;
    }

    private void UnsubscribeFromXamlRoot()
    {
        if (_subscribedXamlRoot is null) return;
        _subscribedXamlRoot.Changed -= OnXamlRootChanged;
        _subscribedXamlRoot = null;
    }

    private void OnPlatformSizeChanged(object s, SizeChangedEventArgs e)
    {
        UpdateAdaptiveBaseFromPlatform();
        ApplySizeAndRefresh();
    }

    private void OnVirtualSizeChanged(object? s, EventArgs e)
    {
        UpdateAdaptiveBaseFromPlatform();
        ApplySizeAndRefresh();
    }

    private void OnXamlRootChanged(Microsoft.UI.Xaml.XamlRoot sender, Microsoft.UI.Xaml.XamlRootChangedEventArgs args)
    {
        UpdateAdaptiveBaseFromPlatform();
        ApplySizeAndRefresh();
    }

    private static void MapStretchDirection(ViewboxPresenterHandler h, ViewboxPresenter v)
    {
        if (h.PlatformView is null) return;
        h.PlatformView.StretchDirection = v.AllowUpscale ? VbStretchDirection.Both : VbStretchDirection.DownOnly;
    }

    private static void MapStretch(ViewboxPresenterHandler h, ViewboxPresenter v)
    {
        if (h.PlatformView is null) return;
        // Any value other than UniformToFill or Fill falls back to Uniform.
        h.PlatformView.Stretch = v.Stretch switch
        {
            ViewboxStretch.UniformToFill => Microsoft.UI.Xaml.Media.Stretch.UniformToFill,
            ViewboxStretch.Fill => Microsoft.UI.Xaml.Media.Stretch.Fill,
            _ => Microsoft.UI.Xaml.Media.Stretch.Uniform,
        };
    }

    private static void MapSizingProperty(ViewboxPresenterHandler h, ViewboxPresenter v)
    {
        h.UpdateAdaptiveBaseFromPlatform();
        h.ApplySizeAndRefresh();
    }

    private static void MapContent(ViewboxPresenterHandler h, ViewboxPresenter v)
    {
        IView? content = v.Content;

        // Content that is unchanged and already converted is not rebuilt. The same content is
        // converted again if the last conversion produced no native element.
        if (h._logicalChild == content && h._nativeChild is not null) return;

        // The old content's handler is disconnected only when the old content is replaced by a
        // different view.
        if (h._logicalChild is not null && !ReferenceEquals(h._logicalChild, content))
            h._logicalChild.Handler?.DisconnectHandler();

        h._logicalChild = content;
        h._nativeChild = null;

        if (h.PlatformView is null) return;
        h.PlatformView.Child = null;
        if (content is null) return;

        // The MauiContext is assumed to be set, since content is mapped only once the handler is
        // connected.
        VbFrameworkElement? native = content.ToPlatform(h.MauiContext!);

        if (native is not null)
        {
            // Centring keeps the fixed-size child in the middle of the Viewbox's layout slot.
            native.HorizontalAlignment = HorizontalAlignment.Center;
            native.VerticalAlignment = VerticalAlignment.Center;
            native.UseLayoutRounding = true;
            h._nativeChild = native;
        }
        else
        {
            h._nativeChild = native;
        }

        h.PlatformView.Child = h._nativeChild;
        // The new child gets its enforced size at once instead of waiting for the next size event.
        h.ApplySizeAndRefresh();
    }

    private void UpdateAdaptiveBaseFromPlatform()
    {
        if (VirtualView is null || PlatformView is null) return;

        if (_inAdaptiveUpdate) return;

        var (containerW, containerH) = GetContainerSize();
        // A container that has not been measured yet is ignored, so the enforced size is not
        // derived from a zero size.
        if (containerW <= 0 || containerH <= 0) return;

        var inputs = (VirtualView.BaseWidth, VirtualView.BaseHeight, VirtualView.ExpandBaseWidthForUltraWide);
        if (Math.Abs(containerW - _lastContainer.width) < 0.5
            && Math.Abs(containerH - _lastContainer.height) < 0.5
            && inputs == (_lastContainer.baseWidth, _lastContainer.baseHeight, _lastContainer.expand)) return;
        _lastContainer = (containerW, containerH, inputs.BaseWidth, inputs.BaseHeight, inputs.ExpandBaseWidthForUltraWide);

        _inAdaptiveUpdate = true;
        try
        {
            // Without expansion, the enforced size simply mirrors the base size.
            if (!VirtualView.ExpandBaseWidthForUltraWide)
            {
                SetEnforcedIfChanged(VirtualView.BaseWidth, VirtualView.BaseHeight);
                return;
            }

            var containerRatio = containerW / containerH;
            var baseRatio = VirtualView.BaseWidth / VirtualView.BaseHeight;

            double newEnforcedW;
            double newEnforcedH;
            // A wider container keeps the base height and widens the size. For example, a
            // 3440x1408 container has a ratio of about 2.443, so base 1280x688 becomes about
            // 1680.9x688. A taller container keeps the base width instead: 2560x1408 has a ratio
            // of about 1.818, so the result is 1280x704.
            if (containerRatio > baseRatio)
            {
                newEnforcedW = VirtualView.BaseHeight * containerRatio;
                newEnforcedH = VirtualView.BaseHeight;
            }
            else if (containerRatio < baseRatio)
            {
                newEnforcedW = VirtualView.BaseWidth;
                newEnforcedH = VirtualView.BaseWidth / containerRatio;
            }
            else
            {
                newEnforcedW = VirtualView.BaseWidth;
                newEnforcedH = VirtualView.BaseHeight;
            }

            SetEnforcedIfChanged(newEnforcedW, newEnforcedH);
        }
        finally
        {
            // The flag is reset even after the early return on the non-expanding path.
            _inAdaptiveUpdate = false;
        }
    }

    private (double width, double height) GetContainerSize()
    {
        // Size sources are tried in order: the XamlRoot size, then the parent's actual size, then
        // the Viewbox's own actual size.
        if ((PlatformView as Microsoft.UI.Xaml.UIElement)?.XamlRoot is { } root)
        {
            var w = root.Size.Width;
            var h = Math.Max(0, root.Size.Height - ChromeOffset);
            return (w, h);
        }
        if (((PlatformView as VbFrameworkElement)?.Parent as VbFrameworkElement) is { } parent)
        {
            var w = parent.ActualWidth;
            var h = Math.Max(0, parent.ActualHeight - ChromeOffset);
            return (w, h);
        }
        return ((PlatformView as VbFrameworkElement)?.ActualWidth ?? 0,
                Math.Max(0, ((PlatformView as VbFrameworkElement)?.ActualHeight ?? 0) - ChromeOffset));
    }

    private void ApplySizeAndRefresh()
    {
        // Nothing is sized until content has been mapped to a native child.
        if (PlatformView is null || _nativeChild is null || VirtualView is null) return;

        ApplyBaseSizeToNative(_nativeChild);

        // Both elements are invalidated so the Viewbox re-measures against the child's new fixed
        // size.
        _nativeChild.InvalidateMeasure();
        PlatformView.InvalidateMeasure();
    }

    private void SetEnforcedIfChanged(double w, double h)
    {
        // The half-pixel tolerance skips sub-pixel writes, each of which would trigger the mapper
        // and another refresh.
        if (Math.Abs(VirtualView!.EnforcedWidth - w) > 0.5)
            VirtualView.EnforcedWidth = w;
        if (Math.Abs(VirtualView.EnforcedHeight - h) > 0.5)
            VirtualView.EnforcedHeight = h;
    }

    private static double ClampScale(double s) => double.IsFinite(s) && s > 0 ? Math.Min(s, 10d) : 1d;

    /// <summary>
    /// The result is rounded up so the child is never smaller than the exact quotient. For example,
    /// 1920 with scale 1.5 gives 1280, and 1366 with scale 1.25 gives 1092.8, which rounds to 1093.
    /// </summary>
    private static double EffectiveBase(double baseValue, double scaleFactor) =>
        Math.Ceiling(baseValue / ClampScale(scaleFactor));

    private void ApplyBaseSizeToNative(VbFrameworkElement fe)
    {
        if (VirtualView is null) return;
        var scale = ClampScale(VirtualView.ScaleFactor);
        // A larger ScaleFactor gives the child a smaller layout size. The Viewbox then scales that
        // size to its own area according to Stretch and StretchDirection.
        fe.Width = EffectiveBase(VirtualView.EnforcedWidth, scale);
        fe.Height = EffectiveBase(VirtualView.EnforcedHeight, scale);
    }
}
