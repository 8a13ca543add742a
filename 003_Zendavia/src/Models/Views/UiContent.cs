namespace Zendavia.Models.Views;

/// <summary>
/// Shows the view model it is given: the view model becomes the binding context of its content.
/// </summary>
public class UiContent : ContentView
{
    public static readonly BindableProperty ViewModelProperty =
        BindableProperty.Create(nameof(ViewModel), typeof(object), typeof(UiContent), propertyChanged: OnViewModelChanged);

    public object? ViewModel
    {
        get => GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }

    private static void OnViewModelChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((UiContent)bindable).BindingContext = newValue;
    }
}
