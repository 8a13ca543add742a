/*
 * Applies a named visual state to a root element and, only when the root is an IVisualStateHost
 * with CascadeVisualStates set, to its descendants, walked depth-first from the root's children at
 * depth 1. The walk stops at cascade boundaries, past maxDepth, and optionally at nested hosts
 * that disallow passthrough. Each element changes only if it owns the named group, and every
 * change also rewrites its automation name.
 */
using Zendavia.Focus.Automation;
using LormeDor.Focus;

namespace Zendavia.Focus;

/// <summary>
/// 通用无状态组件，负责处理视觉状态及其级联。
/// </summary>
public static class VisualStates
{
    public static void GoToCascade(
        VisualElement root,
        string group,
        string state,
        int maxDepth = 128,
        bool stopAtNestedHost = true)
    {
        // Root 总是应用
        ApplyState(root, group, state);

        // 只有 root 自己开启时才继续向下级联
        if (root is IVisualStateHost { CascadeVisualStates: true })
        {
            Propagate(root, group, state, maxDepth, stopAtNestedHost);
        }
    }

    private static void Propagate(
        Element root,
        string group,
        string state,
        int maxDepth,
        bool stopAtNestedHost)
    {
        foreach (var child in GetCascadeChildren(root))
        {
            Walk(child, 1);
        }

        return;

        // depth 以指定的 root 节点为 0 基准开始向下递归
        void Walk(Element el, int depth)
        {
            // With the default of 128, elements at depth 129 and below are not visited.
            if (depth > maxDepth) { return; }

            if (el is VisualElement ve)
            {
                // 遇到边界：不再向下扩散
                if (StateCascade.GetIsCascadeBoundary(ve)) { return; }

                // 嵌套 host：默认停止继续向下扩散
                if (!ReferenceEquals(ve, root) && stopAtNestedHost)
                {
                    // A nested host that disallows passthrough is skipped along with its whole
                    // subtree; passing stopAtNestedHost as false turns this check off.
                    if (ve is IVisualStateHost { AllowVisualStatePassthrough: false }) { return; }
                }

                ApplyState(ve, group, state);
            }

            // Reached for non-visual elements too, so the walk continues through them; an element
            // that is both content and a logical child is visited twice.
            foreach (var child in GetCascadeChildren(el))
                Walk(child, depth + 1);
        }
    }

    private static void ApplyState(VisualElement ve, string group, string state)
    {
        // Elements lacking the group are left untouched, and their automation name is not updated.
        if (!HasGroup(ve, group)) { return; }

        VisualStateManager.GoToState(ve, state);
        AutomationStateHelper.UpdateName(ve, state);
    }

    /// <summary>
    /// 判断元素是否具有指定名称的 VisualStateGroup。
    /// </summary>
    private static bool HasGroup(VisualElement ve, string groupName)
    {
        var groups = VisualStateManager.GetVisualStateGroups(ve);
        return groups != null && groups.Any(g => g.Name == groupName);
    }

    /// <summary>
    /// 获取参与级联的子元素。
    /// </summary>
    private static IEnumerable<Element> GetCascadeChildren(Element el)
    {
        Element root = el;

        // Only the first matching container kind yields its content; logical children below are
        // added in every case.
        if (root is ContentPage p && p.Content is not null) { yield return p.Content; }
        else if (root is Border b && b.Content is not null) { yield return b.Content; }
        else if (root is ContentView cv && cv.Content is not null) { yield return cv.Content; }
        else if (root is ScrollView sv && sv.Content is not null) { yield return sv.Content; }
        else if (root is Layout layout) { foreach (var ch in layout.Children.OfType<Element>()) { yield return ch; } }

        // 视觉/逻辑父子关系不一定是同一棵树，补齐 LogicalChildren
        if (root is IElementController controller)
        {
            foreach (var ch in controller.LogicalChildren.OfType<Element>())
            {
                yield return ch;
            }
        }
    }
}
