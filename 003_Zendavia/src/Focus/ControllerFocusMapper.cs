/*
 * Hooks each view mapped through ViewHandler.ViewMapper so that its VisualElement owns a
 * FocusStates visual-state group and enters FocusNormal or FocusDisabled, again whenever IsEnabled
 * changes. For Button, ContentButton and FocusableBorder, native WinUI focus and pointer handlers
 * also keep per-element hover and pressed flags and recompute the state after each event, with
 * pressed beating hover and disabled beating both. Every state change goes through GoTo into
 * VisualStates.GoToCascade, which also refreshes the automation name. The appended mappings act
 * only on views mapped after Register has run.
 */
using System.ComponentModel;
using Zendavia.Controls;
using Zendavia.Focus.Automation;
using Zendavia.Windowing;
using LormeDor.Input.Extensions;
using LormeDor.Input.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml.Input;
using Brush = Microsoft.UI.Xaml.Media.Brush;
using Color = Microsoft.Maui.Graphics.Color;
using Control = Microsoft.UI.Xaml.Controls.Control;
using DependencyProperty = Microsoft.UI.Xaml.DependencyProperty;
using FrameworkElement = Microsoft.UI.Xaml.FrameworkElement;
using PropertyMetadata = Microsoft.UI.Xaml.PropertyMetadata;
using SolidColorBrush = Microsoft.UI.Xaml.Media.SolidColorBrush;
using UIElement = Microsoft.UI.Xaml.UIElement;
using WindowsAppSdkApplication = Microsoft.UI.Xaml.Application;

namespace Zendavia.Focus;

public static class ControllerFocusMapper
{
    /// <summary>
    /// Marker set on the native element after HookWindows attaches its handlers; a repeated mapping
    /// on the same FrameworkElement sees it and adds nothing, while a newly created native element
    /// has no marker and is hooked again.
    /// </summary>
    private static readonly DependencyProperty HookedTokenProperty =
        DependencyProperty.RegisterAttached(
            "ControllerFocusHookedToken",
            typeof(object),
            typeof(ControllerFocusMapper),
            new PropertyMetadata(null));

    public static void Register()
    {
        // 在 ViewHandler 映射周期末尾执行
        ViewHandler.ViewMapper.AppendToMapping("DisableSystemFocusVisuals", (handler, view) =>
        {
            if (handler.PlatformView is not Control nativeControl) { return; }
        });

        // 绑定 MAUI BindableProperty 到 Windows 的 VisualStateManager.GoToState
        ViewHandler.ViewMapper.AppendToMapping("FocusStates", (handler, view) =>
        {
            if (view is not VisualElement ve) { return; }


            // 重新绑定（避免热重载/反复映射时重复订阅）
            ve.PropertyChanged -= OnElementPropertyChanged;
            // Removing before adding keeps one subscription per element even though this mapping
            // runs again on remaps; removing a handler that is not attached does nothing.
            ve.PropertyChanged += OnElementPropertyChanged;

            // Only button-like elements get native handlers; the rest still get the group and
            // initial state below, so a cascade from a parent can style them.
            var shouldIgnore = ShouldIgnore(ve);
            if (!shouldIgnore)
            {
                if (handler.PlatformView is FrameworkElement fe) { HookWindows(handler, fe, ve); }
            }

            // The group must exist before GoTo, because ApplyState skips any element without a
            // FocusStates group.
            EnsureFocusGroup(ve);

            AutomationState.SetIsPointerOver(ve, false);
            AutomationState.SetIsPressed(ve, false);

            // 初始化一次状态（用原状态名进入）
            GoTo(ve, ve.IsEnabled ? "FocusNormal" : "FocusDisabled");
        });
    }

    /// <summary>
    /// 判断元素是否不挂接原生事件（仅处理按钮类元素）。
    /// </summary>
    /// <param name="ve"></param>
    /// <returns></returns>
    private static bool ShouldIgnore(VisualElement ve) => ve is not (ContentButton or Button or FocusableBorder);

    /// <summary>
    /// 元素属性更改事件处理。
    /// </summary>
    private static void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (sender is not VisualElement ve) { return; }

        // Only IsEnabled is watched; re-enabling enters FocusNormal even if the pointer is still
        // over the element, until the next pointer event runs Apply.
        if (e.PropertyName == VisualElement.IsEnabledProperty.PropertyName)
        {
            EnsureFocusGroup(ve);
            GoTo(ve, ve.IsEnabled ? "FocusNormal" : "FocusDisabled");
        }
    }

    /// <summary>
    /// 确保元素具有焦点视觉状态组。
    /// </summary>
    private static void EnsureFocusGroup(VisualElement ve)
    {
        var groups = VisualStateManager.GetVisualStateGroups(ve);
        if (groups == null) { return; }


        // A FocusStates group already declared on the element is kept, so its own states and
        // setters are used instead of the empty ones created here.
        var group = groups.FirstOrDefault(g =>
            string.Equals(g.Name, "FocusStates", StringComparison.Ordinal));

        if (group == null)
        {
            // These states carry no setters; they give GoToState names to find, so entering them
            // changes no property by itself.
            group = new VisualStateGroup { Name = "FocusStates" };

            group.States.Add(new VisualState { Name = "FocusNormal" });
            group.States.Add(new VisualState { Name = "FocusDisabled" });

            group.States.Add(new VisualState { Name = "FocusHovered" });
            group.States.Add(new VisualState { Name = "FocusPressed" });

            groups.Add(group);
        }
    }

    /// <summary>
    /// 进入指定的视觉状态。
    /// </summary>
    /// <param name="ve">目标元素。</param>
    /// <param name="state">视觉状态名称。</param>
    private static void GoTo(VisualElement ve, string state)
    {
        // Disabled always wins: for example GoTo(ve, "FocusPressed") on a disabled element enters
        // FocusDisabled.
        if (!ve.IsEnabled && state != "FocusDisabled")
        {
            state = "FocusDisabled";
        }

        VisualStates.GoToCascade(
            ve,
            "FocusStates",
            state,
            maxDepth: 128,
            stopAtNestedHost: true);
    }

    /// <summary>
    /// 绑定Windows原生事件（焦点/指针）。
    /// </summary>
    private static void HookWindows(IViewHandler handler, FrameworkElement fe, VisualElement ve)
    {
        if (fe.GetValue(HookedTokenProperty) != null) { return; }

        var services = handler.MauiContext?.Services;

        // Per-element flags captured by every handler below; each handler updates its flag first
        // and then calls Apply, which reads both.
        var isHover = false;
        var isPressed = false;

        // Pressed outranks hover: with both true the element shows FocusPressed, and after
        // release, if the pointer is still inside, it drops to FocusHovered rather than
        // FocusNormal.
        void Apply()
        {
            // The local flags are left as they are while disabled, so an event after re-enabling
            // can restore hover or pressed.
            if (!ve.IsEnabled)
            {
                // Disabled 状态下不需要悬停/按下状态
                AutomationState.SetIsPointerOver(ve, false);
                AutomationState.SetIsPressed(ve, false);
                var disabledState = "FocusDisabled";
                GoTo(ve, disabledState);
                return;
            }

            // 启用状态下，设置悬停/按下状态
            AutomationState.SetIsPointerOver(ve, isHover);
            AutomationState.SetIsPressed(ve, isPressed);

            // Enabled/Pressed 优于 Hover
            if (isPressed)
            {
                var pressedState = "FocusPressed";
                GoTo(ve, pressedState);
                return;
            }

            if (isHover)
            {
                var hoverState = "FocusHovered";
                GoTo(ve, hoverState);
                return;
            }

            var normalState = "FocusNormal";
            GoTo(ve, normalState);
        }

        // 取 IInputManager：如果拿不到就保持现状（不深入自动化判断）
        static IInputManager? TryGetInputManagerSafe(IServiceProvider? services)
        {
            if (services is null) { return null; }

            // A disposed provider yields null, and the focus handlers then do nothing.
            try { return services.GetRequiredService<IInputManager>(); }
            catch (ObjectDisposedException) { return null; }
        }

        // 焦点事件（键盘/手柄焦点）
        fe.GotFocus += (_, __) =>
        {
            var im = TryGetInputManagerSafe(services);
            if (im is null) { return; }

            // Only gamepad focus counts as hover; focus changes from other devices leave the state
            // untouched.
            if (!im.InputDeviceType.IsGamepad()) { return; }

            isHover = true;
            Apply();
        };

        fe.LostFocus += (_, __) =>
        {
            var im = TryGetInputManagerSafe(services);
            if (im is null) { return; }

            // Losing gamepad focus clears pressed too, so a press interrupted by moving focus does
            // not stay visible.
            if (!im.InputDeviceType.IsGamepad()) { return; }
            isHover = false;
            isPressed = false;
            Apply();
        };

        // 鼠标指针进入/离开
        fe.PointerEntered += (_, __) =>
        {
            isHover = true;
            Apply();
        };

        fe.PointerExited += (_, __) =>
        {
            isHover = false;
            Apply();
        };

        // 鼠标按下/抬起
        fe.AddHandler(UIElement.PointerPressedEvent, new PointerEventHandler((_, e) =>
        {
            isPressed = true;
            // Capturing the pointer lets the release reach this element even outside its bounds;
            // handledEventsToo keeps pressed tracked when the control marks the event handled.
            fe.CapturePointer(e.Pointer);
            Apply();
        }), handledEventsToo: true);

        fe.AddHandler(UIElement.PointerReleasedEvent, new PointerEventHandler((_, e) =>
        {
            isPressed = false;
            fe.ReleasePointerCapture(e.Pointer);
            Apply();
        }), handledEventsToo: true);

        fe.AddHandler(UIElement.PointerCanceledEvent, new PointerEventHandler((_, e) =>
        {
            // A canceled pointer is treated like a release so the pressed look cannot stick.
            isPressed = false;
            fe.ReleasePointerCapture(e.Pointer);
            Apply();
        }), handledEventsToo: true);

        // Makes the control focusable so GotFocus can fire during gamepad navigation.
        if (fe is Control c) { c.IsTabStop = true; }

        fe.SetValue(HookedTokenProperty, new object());
    }

    /// <summary>
    /// 尝试从资源字典获取指定键的动态画刷。
    /// </summary>
    /// <param name="key">资源键名。</param>
    /// <param name="ve">上下文视觉元素。</param>
    /// <returns>获取到的画刷，如果不存在则返回 null。</returns>
    private static Brush? TryGetDynamicBrush(string key, VisualElement ve)
    {
        // 优先从窗口资源中获取
        if (ve.Window is ZendaviaWindow { Shell: { } shell } && shell.Resources.TryGetValue(key, out var val))
        {
            // Window shell resources are searched before application resources, so a key defined
            // in both resolves to the shell's value.
            return ConvertToBrush(val);
        }

        // 尝试从应用资源中获取
        if (WindowsAppSdkApplication.Current.Resources.TryGetValue(key, out var val2))
        {
            return ConvertToBrush(val2);
        }

        return null;
    }

    /// <summary>
    /// 将不同类型的颜色值转换为 WinUI 画刷。
    /// </summary>
    /// <param name="value">颜色值（Maui Color、WinUI Color 或 Brush）。</param>
    /// <returns>转换后的 WinUI 画刷。</returns>
    private static Brush? ConvertToBrush(object value)
    {
        // Brushes pass through and MAUI or Windows colors become solid brushes; unmatched values
        // give null.
        return value switch
        {
            Brush b => b,
            Color c => new SolidColorBrush(c.ToWindowsColor()), // Maui.Graphics.Color → Windows.UI.Color
            Windows.UI.Color c => new SolidColorBrush(c), // WinUI 原生 Color
            Microsoft.UI.Colors _ => new SolidColorBrush((Windows.UI.Color)value),
            _ => null
        };
    }
}
