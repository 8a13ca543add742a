using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Zendavia.Focus.Automation;

/// <summary>
/// UIA 状态 / 属性点（静态）：
/// - 把当前视觉状态写进 AutomationProperties.Name（唯一真相，调试最直观）
/// </summary>
public static class AutomationStateHelper
{
    /// <summary>
    /// 将当前视觉状态及关键属性写入自动化名称与语义描述。
    /// </summary>
    /// <param name="ve"></param>
    /// <param name="focusState"></param>
    public static void UpdateName(VisualElement ve, string focusState)
    {
        if (ve == null) { return; }

        // 只有配置 AutomationId 才更新（避免误触发）
        if (string.IsNullOrWhiteSpace(ve.AutomationId)) { return; }

        // 使用 Microsoft.Maui.Graphics.Color（不是 System.Drawing.Color）
        string bgHex = FormatColor(TryGetBackgroundColor(ve));
        string borderHex = FormatColor(TryGetBorderColor(ve)); // 用 BorderColor 展示；没有则 None

        // 优点是属性之间不会“串语义”，读日志一眼能看出顺序。
        var opacity = ve.Opacity.ToString("0.00", CultureInfo.InvariantCulture);
        // Booleans are lower-cased and opacity uses the invariant culture, so the string is the
        // same under any locale.
        var isEnabled = ve.IsEnabled.ToString().ToLowerInvariant();
        var isPointerOver = AutomationState.GetIsPointerOver(ve).ToString().ToLowerInvariant();
        var isPressed = AutomationState.GetIsPressed(ve).ToString().ToLowerInvariant();

        // Fixed key order separated by ';', for example
        // "FocusState=FocusNormal;BackgroundColor=None;BorderColor=None;Opacity=1.00;IsEnabled=true;IsPointerOver=false;IsPressed=false".
        var name = string.Join(
            ";",
            $"FocusState={focusState}",
            $"BackgroundColor={bgHex}",
            $"BorderColor={borderHex}",
            $"Opacity={opacity}",
            $"IsEnabled={isEnabled}",
            $"IsPointerOver={isPointerOver}",
            $"IsPressed={isPressed}"
        );

        // The same text goes to both the automation name and the semantic description, replacing
        // any name set elsewhere.
        AutomationProperties.SetName(ve, name);
        SemanticProperties.SetDescription(ve, name);
    }

    /// <summary>
    /// 尝试获取 VisualElement 的 BackgroundColor 属性。
    /// </summary>
    private static Color? TryGetBackgroundColor(VisualElement ve)
    {
        return ve switch
        {
            Border b => b.BackgroundColor,
            Button b => b.BackgroundColor,
            ContentView cv => cv.BackgroundColor,
            Layout layout => layout.BackgroundColor,
            _ => ve.BackgroundColor
        };
    }

    /// <summary>
    /// 尝试从 VisualElement 获取边框颜色（Border.Stroke 或 Button.BorderColor）。
    /// </summary>
    private static Color? TryGetBorderColor(VisualElement ve)
    {
        // Only Border strokes and Button borders are read. Any other element reports None.
        return ve switch
        {
            // 1️⃣ Border：MAUI 的新边框系统
            Border b => TryExtractBrushColor(b.Stroke),

            // 2️⃣ 原生按钮：直接支持 BorderColor 属性
            Button b => b.BorderColor,

            // 3️⃣ 其他类型：没有明确边框定义
            _ => null
        };
    }

    /// <summary>
    /// 尝试从 Brush 中提取颜色值（仅支持 SolidColorBrush）。
    /// </summary>
    private static Color? TryExtractBrushColor(Brush? brush)
    {
        // 🧩 Microsoft.Maui.Graphics.Color 才有 .Red/.Green/.Blue/.Alpha
        return brush is SolidColorBrush solid ? solid.Color : null;
    }

    /// <summary>
    /// 格式化颜色为带有 Alpha 的 HEX 表示。
    /// </summary>
    private static string FormatColor(Color? color)
    {
        if (color is null) { return "None"; }

        // 🎯 将 [0,1] 浮点数转换为 [0,255] 整数，保证跨平台颜色一致
        var a = (int)Math.Round(color.Alpha * 255);
        var r = (int)Math.Round(color.Red * 255);
        var g = (int)Math.Round(color.Green * 255);
        var b = (int)Math.Round(color.Blue * 255);

        // #AARRGGBB 格式：包含透明通道（A）方便 UIA 自动化识别
        return $"#{a:X2}{r:X2}{g:X2}{b:X2}";
    }
}
