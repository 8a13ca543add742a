/*
 * Declares two attached bool properties, pointer-over and pressed, each defaulting to false, with
 * static accessors. The focus mapper writes them from native pointer and focus events, and
 * AutomationStateHelper reads them into the element's automation name and semantic description.
 */
namespace Zendavia.Focus.Automation;

/// <summary>
/// 提供供自动化读取的指针悬停/按下状态附加属性。
/// </summary>
public static class AutomationState
{
    /// <summary>
    /// 指针是否悬停的附加属性。
    /// </summary>
    public static readonly BindableProperty IsPointerOverProperty =
        BindableProperty.CreateAttached(
            propertyName: "IsPointerOver",
            returnType: typeof(bool),
            declaringType: typeof(AutomationState),
            defaultValue: false);


    /// <summary>
    /// Unboxes the stored bool; an element that was never set returns the false default.
    /// </summary>
    public static bool GetIsPointerOver(BindableObject obj)
        => (bool)obj.GetValue(IsPointerOverProperty);

    public static void SetIsPointerOver(BindableObject obj, bool value)
        => obj.SetValue(IsPointerOverProperty, value);


    /// <summary>
    /// 是否处于按下状态的附加属性。
    /// </summary>
    public static readonly BindableProperty IsPressedProperty =
        BindableProperty.CreateAttached(
            propertyName: "IsPressed",
            returnType: typeof(bool),
            declaringType: typeof(AutomationState),
            defaultValue: false);


    public static bool GetIsPressed(BindableObject obj)
        => (bool)obj.GetValue(IsPressedProperty);

    public static void SetIsPressed(BindableObject obj, bool value)
        => obj.SetValue(IsPressedProperty, value);
}
