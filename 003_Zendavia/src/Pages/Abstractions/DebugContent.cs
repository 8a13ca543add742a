namespace Zendavia.Pages.Abstractions;

/// <summary>
/// The debug box of UserContentPage's mobile templates: its binding context is the templated page,
/// whose type it names.
/// </summary>
public class DebugContent : ContentView
{
    private readonly Label _pageLabel = new();

    public DebugContent()
    {
        Content = _pageLabel;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        _pageLabel.Text = BindingContext is PageBase page ? page.GetType().Name : null;
    }
}
