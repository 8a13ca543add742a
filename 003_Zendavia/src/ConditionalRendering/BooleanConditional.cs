/*
 * Adds a second bindable boolean for And and Or. It defaults to false and reuses the shared change
 * handler, so toggling it refreshes the shown view.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.ConditionalRendering;

public class BooleanConditional : Conditional
{
    public static readonly BindableProperty SecondConditionProperty = BindableProperty.Create(
        nameof(SecondCondition),
        typeof(bool),
        typeof(BooleanConditional),
        false,
        propertyChanged: OnConditionalPropertyChanged);

    public bool SecondCondition
    {
        get => (bool)GetValue(SecondConditionProperty);
        set => SetValue(SecondConditionProperty, value);
    }
}
