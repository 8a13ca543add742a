/*
 * Shows a SmartLayoutItem over a view once the pointer has rested on it for
 * DelayTimeInMilliseconds. The item is sized from the view's rendered size and placed at its
 * location on screen. A PointerGestureRecognizer added on attach drives shared state through its
 * entered and exited commands: _isDisplayed, _enteredAt and the pending delay's
 * CancellationTokenSource. Entering starts ShowDelayed without awaiting it. Exiting either cancels
 * that call or clears the flag so it returns after the delay. Errors other than cancellation are
 * logged at debug level when a logger factory can be found.
 */
using Zendavia.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls;

public class SmartLayoutItemBehaviour : Behavior<View>
{
    private PointerGestureRecognizer? _pointerGestureRecognizer;
    private View? _view;
    /// <summary>
    /// One source per pending show. Each pointer entry cancels the previous source and replaces it.
    /// </summary>
    private CancellationTokenSource? _delayCts;
    /// <summary>
    /// True while the pointer is over the view; ShowDelayed reads it after the delay to decide
    /// whether to show.
    /// </summary>
    private bool _isDisplayed;
    /// <summary>
    /// Holds DateTime.MinValue until the first entry; OnPointerExited measures the time the pointer
    /// stayed from it.
    /// </summary>
    private DateTime _enteredAt = DateTime.MinValue;

    public static readonly BindableProperty LayoutKeyProperty = BindableProperty.Create(
        nameof(LayoutKey), typeof(long), typeof(SmartLayoutItemBehaviour), -1L);

    public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(
        nameof(ContentTemplate), typeof(DataTemplate), typeof(SmartLayoutItemBehaviour));

    public static readonly BindableProperty TemplateContextProperty = BindableProperty.Create(
        nameof(TemplateContext), typeof(object), typeof(SmartLayoutItemBehaviour));

    /// <summary>
    /// Expanded sizes are computed as (size + additive) * multiplier, so the defaults 1.0 and 0.0
    /// make the expanded size equal the collapsed size.
    /// </summary>
    public static readonly BindableProperty ExpandedWidthMultiplierProperty = BindableProperty.Create(
        nameof(ExpandedWidthMultiplier), typeof(double), typeof(SmartLayoutItemBehaviour), 1.0);

    public static readonly BindableProperty ExpandedHeightMultiplierProperty = BindableProperty.Create(
        nameof(ExpandedHeightMultiplier), typeof(double), typeof(SmartLayoutItemBehaviour), 1.0);

    public static readonly BindableProperty ExpandedWidthAdditiveProperty = BindableProperty.Create(
        nameof(ExpandedWidthAdditive), typeof(double), typeof(SmartLayoutItemBehaviour), 0.0);

    public static readonly BindableProperty ExpandedHeightAdditiveProperty = BindableProperty.Create(
        nameof(ExpandedHeightAdditive), typeof(double), typeof(SmartLayoutItemBehaviour), 0.0);

    /// <summary>
    /// The 1000 ms default also sets the exit threshold at 500 ms, through integer division by two.
    /// </summary>
    public static readonly BindableProperty DelayTimeInMillisecondsProperty = BindableProperty.Create(
        nameof(DelayTimeInMilliseconds), typeof(int), typeof(SmartLayoutItemBehaviour), 1000);

    public long LayoutKey
    {
        get => (long)GetValue(LayoutKeyProperty);
        set => SetValue(LayoutKeyProperty, value);
    }

    public DataTemplate? ContentTemplate
    {
        get => (DataTemplate?)GetValue(ContentTemplateProperty);
        set => SetValue(ContentTemplateProperty, value);
    }

    public object? TemplateContext
    {
        get => GetValue(TemplateContextProperty);
        set => SetValue(TemplateContextProperty, value);
    }

    public double ExpandedWidthMultiplier
    {
        get => (double)GetValue(ExpandedWidthMultiplierProperty);
        set => SetValue(ExpandedWidthMultiplierProperty, value);
    }

    public double ExpandedHeightMultiplier
    {
        get => (double)GetValue(ExpandedHeightMultiplierProperty);
        set => SetValue(ExpandedHeightMultiplierProperty, value);
    }

    public double ExpandedWidthAdditive
    {
        get => (double)GetValue(ExpandedWidthAdditiveProperty);
        set => SetValue(ExpandedWidthAdditiveProperty, value);
    }

    public double ExpandedHeightAdditive
    {
        get => (double)GetValue(ExpandedHeightAdditiveProperty);
        set => SetValue(ExpandedHeightAdditiveProperty, value);
    }

    public int DelayTimeInMilliseconds
    {
        get => (int)GetValue(DelayTimeInMillisecondsProperty);
        set => SetValue(DelayTimeInMillisecondsProperty, value);
    }

    protected override void OnAttachedTo(View bindable)
    {
        base.OnAttachedTo(bindable);

        _view = bindable;

        _pointerGestureRecognizer = new PointerGestureRecognizer
        {
            PointerEnteredCommand = new Command(OnPointerEntered),
            PointerExitedCommand = new Command(OnPointerExited)
        };

        // The recognizer is kept in a field so OnDetachingFrom can remove this same instance.
        bindable.GestureRecognizers.Add(_pointerGestureRecognizer);
    }

    protected override void OnDetachingFrom(View bindable)
    {
        base.OnDetachingFrom(bindable);

        if (_pointerGestureRecognizer != null)
        {
            bindable.GestureRecognizers.Remove(_pointerGestureRecognizer);
            _pointerGestureRecognizer = null;
        }

        _view = null;
    }

    private void OnPointerEntered()
    {
        _isDisplayed = true;
        _enteredAt = DateTime.UtcNow;

        // Cancelling the previous source means a quick leave and re-entry restarts the delay
        // rather than starting a second show.
        _delayCts?.Cancel();
        _delayCts = new CancellationTokenSource();

        _ = ShowDelayed(_delayCts.Token);
    }

    private void OnPointerExited()
    {
        // Cancel a pending show so a quick pointer pass never opens the sheet.
        // If the sheet is already visible, leave it open.
        if ((DateTime.UtcNow - _enteredAt).TotalMilliseconds < DelayTimeInMilliseconds / 2)
        {
            _delayCts?.Cancel();
            _delayCts = null;
        }

        _isDisplayed = false;
    }

    private async Task ShowDelayed(CancellationToken cancellationToken)
    {
        try
        {
            // These checks run before the delay, so a view with no ContentTemplate never waits or
            // shows.
            if (_view == null || ContentTemplate == null)
                return;

            // Smart layout is pointer-only. When controller focus is on, skip the hover sheet.
            if (Zendavia.Focus.FocusManager.IsEnabled)
                return;

            // On cancellation Task.Delay throws TaskCanceledException, which the first catch
            // swallows.
            await Task.Delay(DelayTimeInMilliseconds, cancellationToken);

            // This flag check is needed because an exit after half the delay does not cancel the
            // token.
            if (!_isDisplayed)
                return;

            var renderSize = _view.GetActualRenderedSize();
            var location = _view.GetScaledAndScrolledLocationOnScreen();

            var item = new SmartLayoutItem
            {
                LayoutKey = LayoutKey,
                CollapsedWidth = renderSize.Width,
                CollapsedHeight = renderSize.Height,
                ExpandedWidth = (renderSize.Width + ExpandedWidthAdditive) * ExpandedWidthMultiplier,
                ExpandedHeight = (renderSize.Height + ExpandedHeightAdditive) * ExpandedHeightMultiplier,
                CloseDelayMs = 200,
                ContentTemplate = ContentTemplate,
                TemplateContext = TemplateContext ?? _view.BindingContext
            };

            item.ShowAt(new Point(location.X, location.Y));
        }
        catch (TaskCanceledException)
        {
            // Ignore - sheet was cancelled during delay
        }
        catch (Exception ex)
        {
            // If there is no current application or no ILoggerFactory, the exception is dropped
            // without logging.
            var mauiApp = IPlatformApplication.Current;
            if (mauiApp == null)
                return;

            var loggerFactory = mauiApp.Services.GetService<ILoggerFactory>();
            if (loggerFactory == null)
                return;

            var logger = loggerFactory.CreateLogger<SmartLayoutItemBehaviour>();
            logger.LogDebug(ex, "SmartLayoutItemBehaviour.ShowDelayed failed");
        }
    }
}
