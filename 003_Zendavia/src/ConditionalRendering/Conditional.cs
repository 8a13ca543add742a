/*
 * Base for views that show one of two child views, EvalTrue or EvalFalse, depending on a condition
 * that subclasses may redefine. The constructor and every bindable property change call
 * UpdateContent, so the shown view follows the latest values.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.ConditionalRendering;

public abstract class Conditional : ContentView
{
    public static readonly BindableProperty ConditionProperty = BindableProperty.Create(
        nameof(Condition),
        typeof(bool),
        typeof(Conditional),
        false,
        propertyChanged: OnConditionalPropertyChanged);

    public static readonly BindableProperty EvalTrueProperty = BindableProperty.Create(
        nameof(EvalTrue),
        typeof(View),
        typeof(Conditional),
        default(View),
        propertyChanged: OnConditionalPropertyChanged);

    public static readonly BindableProperty EvalFalseProperty = BindableProperty.Create(
        nameof(EvalFalse),
        typeof(View),
        typeof(Conditional),
        default(View),
        propertyChanged: OnConditionalPropertyChanged);

    protected Conditional()
    {
        // Runs before any property is set, so with the defaults the result is false, EvalFalse is
        // null and the view starts hidden.
        UpdateContent();
    }

    public bool Condition
    {
        get => (bool)GetValue(ConditionProperty);
        set => SetValue(ConditionProperty, value);
    }

    public View? EvalTrue
    {
        get => (View?)GetValue(EvalTrueProperty);
        set => SetValue(EvalTrueProperty, value);
    }

    public View? EvalFalse
    {
        get => (View?)GetValue(EvalFalseProperty);
        set => SetValue(EvalFalseProperty, value);
    }

    protected static void OnConditionalPropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        ((Conditional)bindable).UpdateContent();
    }
    
    protected virtual bool EvaluateCondition()
    {
        return Condition;
    }
    
    /// <summary>
    /// The active view drops any local BindingContext so it inherits the parent's again, while the
    /// inactive view gets a null context so its bindings stop reacting. With Condition false and
    /// EvalFalse unset, Content becomes null and the view hides itself.
    /// </summary>
    protected virtual void UpdateContent()
    {
        var result = EvaluateCondition();
        
        var activeView = result ? EvalTrue : EvalFalse;
        var inactiveView = result ? EvalFalse : EvalTrue;
        
        if (activeView != null)
        {
            activeView.ClearValue(BindingContextProperty);
        }
        
        Content = activeView;
        IsVisible = activeView != null;
        
        if (inactiveView != null)
        {
            inactiveView.BindingContext = null;
        }
    }

}
