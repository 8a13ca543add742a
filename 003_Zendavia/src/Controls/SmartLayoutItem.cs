/*
 * Shows a template-built popup for a layout key through an injected smart layout service, animates
 * its AbsoluteLayout bounds toward a rectangle, and asks the service to clear it after the pointer
 * leaves. ShowAt, the Windows pointer handlers and ArmCloseDelay share three fields: the
 * _cancelClose flag, the _cts token source for the pending close, and the _closeVersion counter.
 * Pointer entry or a new ShowAt stops a pending close, and a wheel event clears the item at once.
 * Losing the handler or the parent runs Cleanup, which stops the animation, drops the pending
 * close and discards the content so the next show rebuilds it.
 */
using Zendavia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Input;

namespace Zendavia.Controls;

public class SmartLayoutItem : ContentView
{
    /// <summary>
    /// ArmCloseDelay waits this value plus 200 ms, so the default of 250 gives 450 ms between
    /// pointer exit and the clear request.
    /// </summary>
    public int CloseDelayMs { get; set; } = 250;

    public static readonly BindableProperty CollapsedWidthProperty = BindableProperty.Create(
        nameof(CollapsedWidth), typeof(double), typeof(SmartLayoutItem), 60d);
    public static readonly BindableProperty CollapsedHeightProperty = BindableProperty.Create(
        nameof(CollapsedHeight), typeof(double), typeof(SmartLayoutItem), 30d);
    public static readonly BindableProperty ExpandedWidthProperty = BindableProperty.Create(
        nameof(ExpandedWidth), typeof(double), typeof(SmartLayoutItem), 200d);
    public static readonly BindableProperty ExpandedHeightProperty = BindableProperty.Create(
        nameof(ExpandedHeight), typeof(double), typeof(SmartLayoutItem), 120d);

    /// <summary>
    /// EnsureContent reads this template only while Content is null, so a template changed after
    /// the content exists takes effect only after Cleanup has cleared Content.
    /// </summary>
    public static readonly BindableProperty ContentTemplateProperty =
        BindableProperty.Create(
            nameof(ContentTemplate),
            typeof(DataTemplate),
            typeof(SmartLayoutItem));

    public double CollapsedWidth { get => (double)GetValue(CollapsedWidthProperty); set => SetValue(CollapsedWidthProperty, value); }
    public double CollapsedHeight { get => (double)GetValue(CollapsedHeightProperty); set => SetValue(CollapsedHeightProperty, value); }
    public double ExpandedWidth { get => (double)GetValue(ExpandedWidthProperty); set => SetValue(ExpandedWidthProperty, value); }
    public double ExpandedHeight { get => (double)GetValue(ExpandedHeightProperty); set => SetValue(ExpandedHeightProperty, value); }


    public DataTemplate ContentTemplate
    {
        get => (DataTemplate)GetValue(ContentTemplateProperty);
        set => SetValue(ContentTemplateProperty, value);
    }

    /// <summary>
    /// Becomes the BindingContext of the created content; when it is null, the content uses this
    /// control's own BindingContext instead.
    /// </summary>
    public object TemplateContext { get; set; }
    /// <summary>
    /// The key passed to the service in RequestShow and Clear, so it should be set before the first
    /// ShowAt.
    /// </summary>
    public long LayoutKey { get; set; }


    private ISmartLayoutService? _svc;
    /// <summary>
    /// Resolves the service once and caches it, preferring the handler's MauiContext services and
    /// using the application container when no handler is attached; GetRequiredService throws if
    /// the service is not registered.
    /// </summary>
    private ISmartLayoutService Svc => _svc ??= (Handler?.MauiContext?.Services ?? Microsoft.Maui.IPlatformApplication.Current.Services).GetRequiredService<ISmartLayoutService>();

    /// <summary>
    /// The token source of the pending delayed close: ArmCloseDelay replaces it, ShowAt and pointer
    /// entry cancel it, and Cleanup cancels, disposes and nulls it.
    /// </summary>
    private CancellationTokenSource? _cts;

    public void ShowAt(Microsoft.Maui.Graphics.Point anchor,
        SmartPlacementOptions? options = null)
    {
        // Builds the content from the template before the service request, so the first show has a
        // view to display.
        EnsureContent();

        // A delay that has already finished waiting still checks this flag, so setting it stops a
        // close that cancellation alone would be too late to catch.
        _cancelClose = true;

        // 기존 닫힘 예약 취소 (이전 닫기가 곧 발화되려는 경우)
        _cts?.Cancel();

        // 매 ShowAt 마다 최신 LayoutKey/self 로 등록 → 재계산/애니메이션 타깃 보장
        Svc.RequestShow(LayoutKey, this, anchor, options);
    }

    // 서비스가 target Rect(절대 좌표, 창 기준)로 호출 → 펴짐 애니메이션
    public void AnimateTo(Microsoft.Maui.Graphics.Rect target,
        uint duration = 150,
        Easing? easing = null)
    {
        easing ??= Easing.CubicOut;

        // 시작점: 현재 레이아웃 bounds
        var start = AbsoluteLayout.GetLayoutBounds(this);

        this.Animate(
            "SmartLayoutItem_Expand",
            p =>
            {
                // 선형 보간 (p: 0→1)
                double x = Lerp(start.X, target.X, p);
                // Each edge moves linearly with the eased progress: with start X 0, target X 100
                // and p 0.25, x becomes 25.
                double y = Lerp(start.Y, target.Y, p);
                double w = Lerp(start.Width, target.Width, p);
                double h = Lerp(start.Height, target.Height, p);

                AbsoluteLayout.SetLayoutBounds(
                    this,
                    new Microsoft.Maui.Graphics.Rect(x, y, w, h));
            },
            finished: null,         // 별도 완료 동작 X
            rate: 16,      // ~60fps
            length: duration,
            easing: easing);
    }

    /// <summary>
    /// Returns a when t is 0 and b when t is 1; values in between blend the two proportionally.
    /// </summary>
    private static double Lerp(double a, double b, double t)
        => a + (b - a) * t;

    /// <summary>
    /// Runs only when there is no content yet and a template is set; if the template produces
    /// something other than a View, Content stays null and the next ShowAt tries again.
    /// </summary>
    private void EnsureContent()
    {
        if (Content == null && ContentTemplate != null)
        {
            var createdContent =
                ContentTemplate.CreateContent();

            if (createdContent is View v)
            {
                v.BindingContext = this.TemplateContext ?? this.BindingContext;
                Content = v;
            }
        }
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        // Pointer tracking exists only when the native view is a WinUI FrameworkElement; on other
        // platforms the method returns here and the item never closes itself on pointer exit.
        if (Handler?.PlatformView is not Microsoft.UI.Xaml.FrameworkElement nativeView) return;

        // ✅ 중복 구독 방지
        nativeView.PointerEntered -= OnPointerEntered;
        nativeView.PointerExited -= OnPointerExited;
        nativeView.PointerWheelChanged -= OnPointerWheelChanged;

        nativeView.PointerEntered += OnPointerEntered;
        nativeView.PointerExited += OnPointerExited;
        nativeView.PointerWheelChanged += OnPointerWheelChanged;
    }

    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        base.OnHandlerChanging(args);

        // Handler still refers to the outgoing handler at this point, so the old native view is
        // unsubscribed before it is replaced.
        if (Handler?.PlatformView is Microsoft.UI.Xaml.FrameworkElement nativeView)
        {
            nativeView.PointerEntered -= OnPointerEntered;
            nativeView.PointerExited -= OnPointerExited;
            nativeView.PointerWheelChanged -= OnPointerWheelChanged;
        }

        // 새 핸들러가 null 이면 핸들러가 제거되는 경우 (언로드 등)
        if (args.NewHandler is null)
        {
            Cleanup();
        }
    }

    protected override void OnParentChanged()
    {
        base.OnParentChanged();

        // Removal from the visual tree cleans up the same way as losing the handler.
        if (Parent is null)
        {
            Cleanup();
        }
    }

    // 명시적 정리: 애니메이션 취소, CTS dispose, 상태 초기화
    internal void Cleanup()
    {
        try
        {
            this.AbortAnimation("SmartLayoutItem_Expand");
        }
        catch
        {
            // AbortAnimation는 실행 중이 아니면 예외를 던질 수 있음. 건너뜀.
        }

        // Cancelling before disposing wakes a waiting ArmCloseDelay with TaskCanceledException, so
        // it exits without clearing.
        _cts?.Cancel();
        _cts?.Dispose();
        _cts = null;

        _cancelClose = false;

        // Clearing Content makes EnsureContent rebuild the view from the template on the next
        // ShowAt.
        Content = null;

        // PointerEntered/Exited 구독 해제는 OnHandlerChanging/OnHandlerChanged에서 처리
    }

    /// <summary>
    /// ArmCloseDelay increments this on every call, and only the task holding the latest number may
    /// request a close.
    /// </summary>
    private int _closeVersion;

    private void OnPointerWheelChanged(object sender, PointerRoutedEventArgs e)
    {
        // Scrolling the wheel over the item clears it through the service right away, with no
        // delay.
        _cancelClose = false;

        Svc.Clear(LayoutKey);
    }

    private void OnPointerEntered(object sender, PointerRoutedEventArgs e)
    {
        _cancelClose = true;

        // 아직 닫히기 전이면 예약 취소
        _cts?.Cancel();
    }


    /// <summary>
    /// True while the pointer is inside or after ShowAt, false after exit, wheel or Cleanup;
    /// ArmCloseDelay reads it after its wait.
    /// </summary>
    private bool _cancelClose;
    private void OnPointerExited(object sender, PointerRoutedEventArgs e)
    {
        _cancelClose = false;

        ArmCloseDelay();
    }



    private async void ArmCloseDelay()
    {
        // For example, two quick exits produce versions 1 and 2; if the first task ever reaches
        // the check, it sees 2 and returns.
        var version = Interlocked.Increment(ref _closeVersion);

        var newCts = new CancellationTokenSource();
        // Swaps in the new source atomically, then cancels and disposes the previous one, so the
        // older pending wait ends in a catch block.
        var oldCts = Interlocked.Exchange(ref _cts, newCts);
        oldCts?.Cancel();
        oldCts?.Dispose();

        try
        {
            // Cancellation raises TaskCanceledException here, and a source that was already
            // disposed raises ObjectDisposedException; both are caught below.
            await Task.Delay(CloseDelayMs + 200, newCts.Token);

            if (version != Volatile.Read(ref _closeVersion))
                return;

            if (_cancelClose || newCts.IsCancellationRequested)
                return;
                
            // Posts Clear to the main thread, so the service is called there whichever thread
            // resumed after the await.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Svc.Clear(LayoutKey);
            });
        }
        catch (TaskCanceledException)
        {
            // 예상된 취소 예외: PointerEntered 등으로 재진입 시 Delay가 취소됨
        }
        catch (ObjectDisposedException)
        {
            // CTS가 이미 Dispose됨 (Cleanup 호출 등)
        }
    }


}
