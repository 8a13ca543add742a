namespace Zendavia.Controls;

/// <summary>
/// A button that shows an overlay while a pointer or hover input source is active.
/// </summary>
public class SplitFocusContentButton : ContentButton
{
    /// <summary>
    /// Any change to the pointer or hover input re-derives IsOverlayVisible, so the overlay tracks
    /// both sources without callers updating it.
    /// </summary>
    public static readonly BindableProperty PointerOverlayProperty =
        BindableProperty.Create(nameof(PointerOverlay), typeof(bool), typeof(SplitFocusContentButton), false,
            propertyChanged: (bindable, oldValue, newValue) => ((SplitFocusContentButton)bindable).OnOverlayInputChanged());

    public static readonly BindableProperty HoverOverlayProperty =
        BindableProperty.Create(nameof(HoverOverlay), typeof(bool), typeof(SplitFocusContentButton), false,
            propertyChanged: (bindable, oldValue, newValue) => ((SplitFocusContentButton)bindable).OnOverlayInputChanged());

    /// <summary>
    /// The setter is protected, so only this class or a derived one sets visibility. Outside code
    /// sees it change only through the input properties.
    /// </summary>
    public static readonly BindableProperty IsOverlayVisibleProperty =
        BindableProperty.Create(nameof(IsOverlayVisible), typeof(bool), typeof(SplitFocusContentButton), false,
            propertyChanged: (bindable, oldValue, newValue) => ((SplitFocusContentButton)bindable).OnIsOverlayVisibleChanged((bool)oldValue, (bool)newValue));

    public bool PointerOverlay
    {
        get => (bool)GetValue(PointerOverlayProperty);
        set => SetValue(PointerOverlayProperty, value);
    }

    public bool HoverOverlay
    {
        get => (bool)GetValue(HoverOverlayProperty);
        set => SetValue(HoverOverlayProperty, value);
    }

    public bool IsOverlayVisible
    {
        get => (bool)GetValue(IsOverlayVisibleProperty);
        protected set => SetValue(IsOverlayVisibleProperty, value);
    }

    /// <summary>
    /// Computes overlay visibility from the active input sources. Derived buttons may
    /// override this and invoke <see cref="UpdateOverlayVisible"/> when their state changes.
    /// </summary>
    protected virtual bool GetOverlayVisibleCore() => PointerOverlay || HoverOverlay;

    /// <summary>Snapshot of which input sources are currently active.</summary>
    protected SplitFocusContentButton.OverlayInputSource GetActiveOverlaySource()
    {
        // The enum values are None=0, Pointer=1 and Hover=2. OR-ing both active sources gives 3,
        // which equals Both.
        var source = OverlayInputSource.None;
        if (PointerOverlay)
        {
            source |= OverlayInputSource.Pointer;
        }

        if (HoverOverlay)
        {
            source |= OverlayInputSource.Hover;
        }

        return source;
    }

    /// <summary>
    /// Re-evaluate <see cref="IsOverlayVisible"/> from the active input sources.
    /// </summary>
    protected void UpdateOverlayVisible()
    {
        // This routes through the virtual GetOverlayVisibleCore, so a derived rule takes effect on
        // every re-evaluation.
        IsOverlayVisible = GetOverlayVisibleCore();
    }

    protected virtual void OnOverlayInputChanged() => UpdateOverlayVisible();

    /// <summary>Called after the overlay visibility has changed.</summary>
    protected virtual void OnIsOverlayVisibleChanged(bool oldValue, bool newValue)
    {
    }

    /// <summary>Which input sources drive overlay visibility.</summary>
    public enum OverlayInputSource
    {
        None,
        Pointer,
        Hover,
        Both,
    }

    /// <summary>
    /// Playback and ServiceCall are not read anywhere in this class.
    /// </summary>
    public enum OverlayVisibleBehavior
    {
        None,
        Playback,
        ServiceCall,
    }

    /// <summary>
    /// Sets the starting visibility from the default inputs, which are both false. Any override of
    /// GetOverlayVisibleCore runs here, before a derived constructor body. The pointer source is on
    /// while a pointer is over the button.
    /// </summary>
    public SplitFocusContentButton()
    {
        UpdateOverlayVisible();
        var pointer = new PointerGestureRecognizer();
        pointer.PointerEntered += (_, _) => PointerOverlay = true;
        pointer.PointerExited += (_, _) => PointerOverlay = false;
        GestureRecognizers.Add(pointer);
    }
}
