/*
 * Hands ItemsSource and ActionTemplate straight to BindableLayout on this same layout, so
 * BindableLayout builds one child per item from the template. It also keeps every VisualElement
 * child's MinimumHeightRequest equal to MinimumActionHeight: new children get it as they are
 * added, and existing ones get it again whenever the value changes.
 */
using System.Collections;

namespace Zendavia;

/// <summary>
/// A vertical list that builds one action from <see cref="ActionTemplate"/> per item of
/// <see cref="ItemsSource"/>, each at least <see cref="MinimumActionHeight"/> tall.
/// </summary>
public class ActionsList : VerticalStackLayout
{
    /// <summary>
    /// Only forwards the value, and the list keeps no copy of the items; BindableLayout then
    /// creates and removes the children as the source changes.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
        nameof(ItemsSource), typeof(IEnumerable), typeof(ActionsList),
        propertyChanged: (bindable, _, newValue) => BindableLayout.SetItemsSource(bindable, (IEnumerable?)newValue));

    public static readonly BindableProperty ActionTemplateProperty = BindableProperty.Create(
        nameof(ActionTemplate), typeof(DataTemplate), typeof(ActionsList),
        propertyChanged: (bindable, _, newValue) => BindableLayout.SetItemTemplate(bindable, (DataTemplate?)newValue));

    /// <summary>
    /// The default of -1 is MAUI's unset size request, so children get no minimum. Any change is
    /// pushed onto the existing children by ApplyMinimumHeight.
    /// </summary>
    public static readonly BindableProperty MinimumActionHeightProperty = BindableProperty.Create(
        nameof(MinimumActionHeight), typeof(double), typeof(ActionsList), -1d,
        propertyChanged: (bindable, _, _) => ((ActionsList)bindable).ApplyMinimumHeight());

    public IEnumerable? ItemsSource
    {
        get => (IEnumerable?)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public DataTemplate? ActionTemplate
    {
        get => (DataTemplate?)GetValue(ActionTemplateProperty);
        set => SetValue(ActionTemplateProperty, value);
    }

    public double MinimumActionHeight
    {
        get => (double)GetValue(MinimumActionHeightProperty);
        set => SetValue(MinimumActionHeightProperty, value);
    }

    /// <summary>
    /// Covers children added after the height is set, including those BindableLayout creates from
    /// the template; children that are not VisualElements are skipped.
    /// </summary>
    protected override void OnChildAdded(Element child)
    {
        base.OnChildAdded(child);
        if (child is VisualElement action)
        {
            action.MinimumHeightRequest = MinimumActionHeight;
        }
    }

    private void ApplyMinimumHeight()
    {
        foreach (var action in Children.OfType<VisualElement>())
        {
            action.MinimumHeightRequest = MinimumActionHeight;
        }
    }
}
