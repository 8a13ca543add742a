using Microsoft.Maui.Controls;

namespace Zendavia.Controls.Behaviors;

/// <summary>
/// Generic hover behavior for adding animated 3D hover effects to any element.
/// This avoids the need for platform-specific pointer handling code in each element.
/// 
/// Usage:
/// <element xmlns:behaviors="clr-namespace:Zendavia.Controls.Behaviors">
///     <element.Behaviors>
///         <behaviors:GenericHoverBehavior RotationAngleX="-15" RotationAngleY="0" ScaleOnHover="1.02" AnimationDuration="200"
///                             FocusHoverActive="{Binding IsFocused}" />
///     </element.Behaviors>
/// </element>
/// </summary>
public class GenericHoverBehavior : Behavior<View>
{
    #region Properties

    /// <summary>
    /// X-axis rotation angle during hover (default: -15 degrees)
    /// </summary>
    public static readonly BindableProperty RotationAngleXProperty =
        BindableProperty.Create(nameof(RotationAngleX), typeof(double), typeof(GenericHoverBehavior), -15.0);

    /// <summary>
    /// Y-axis rotation angle during hover (default: 0 degrees)
    /// </summary>
    public static readonly BindableProperty RotationAngleYProperty =
        BindableProperty.Create(nameof(RotationAngleY), typeof(double), typeof(GenericHoverBehavior), 0.0);
    
    /// <summary>
    /// Z-Axis that should be applied while an element is hovered
    /// </summary>
    public static readonly BindableProperty OnHoverZIndexProperty =
        BindableProperty.Create(nameof(OnHoverZIndex), typeof(int), typeof(GenericHoverBehavior), 0);

    /// <summary>
    /// Z-axis rotation angle during hover (default: 0 degrees)
    /// </summary>
    public static readonly BindableProperty RotationAngleZProperty =
        BindableProperty.Create(nameof(RotationAngleZ), typeof(double), typeof(GenericHoverBehavior), 0.0);

    /// <summary>
    /// Scale factor during hover (default: 1.02)
    /// </summary>
    public static readonly BindableProperty ScaleOnHoverProperty =
        BindableProperty.Create(nameof(ScaleOnHover), typeof(double), typeof(GenericHoverBehavior), 1.02);

    /// <summary>
    /// Animation duration in milliseconds (default: 200)
    /// </summary>
    public static readonly BindableProperty AnimationDurationProperty =
        BindableProperty.Create(nameof(AnimationDuration), typeof(uint), typeof(GenericHoverBehavior), 200U);

    /// <summary>
    /// Delay before hover effect starts in milliseconds (default: 250)
    /// This prevents triggering hover when mouse quickly passes over the element
    /// </summary>
    public static readonly BindableProperty HoverDelayProperty =
        BindableProperty.Create(nameof(HoverDelay), typeof(int), typeof(GenericHoverBehavior), 250);

    /// <summary>
    /// When true, forces the hover effect to activate (for keyboard focus support).
    /// Set this to true when the element receives keyboard focus (e.g., from D-pad navigation).
    /// </summary>
    public static readonly BindableProperty FocusHoverActiveProperty =
        BindableProperty.Create(nameof(FocusHoverActive), typeof(bool), typeof(GenericHoverBehavior), false,
            propertyChanged: OnFocusHoverActiveChanged);

    /// <summary>
    /// Whether hover effect is currently active
    /// </summary>
    public static readonly BindableProperty IsHoveringProperty =
        BindableProperty.Create(nameof(IsHovering), typeof(bool), typeof(GenericHoverBehavior), false);

    public bool FocusHoverActive
    {
        get => (bool)GetValue(FocusHoverActiveProperty);
        set => SetValue(FocusHoverActiveProperty, value);
    }

    public bool IsHovering
    {
        get => (bool)GetValue(IsHoveringProperty);
        set => SetValue(IsHoveringProperty, value);
    }

    public double RotationAngleX
    {
        get => (double)GetValue(RotationAngleXProperty);
        set => SetValue(RotationAngleXProperty, value);
    }

    public double RotationAngleY
    {
        get => (double)GetValue(RotationAngleYProperty);
        set => SetValue(RotationAngleYProperty, value);
    }

    public double RotationAngleZ
    {
        get => (double)GetValue(RotationAngleZProperty);
        set => SetValue(RotationAngleZProperty, value);
    }

    public int OnHoverZIndex
    {
        get => (int)GetValue(OnHoverZIndexProperty);
        set => SetValue(OnHoverZIndexProperty, value);
    }
    
    public double ScaleOnHover
    {
        get => (double)GetValue(ScaleOnHoverProperty);
        set => SetValue(ScaleOnHoverProperty, value);
    }

    public uint AnimationDuration
    {
        get => (uint)GetValue(AnimationDurationProperty);
        set => SetValue(AnimationDurationProperty, value);
    }

    public int HoverDelay
    {
        get => (int)GetValue(HoverDelayProperty);
        set => SetValue(HoverDelayProperty, value);
    }

    #endregion

    View? _associatedView;
    PointerGestureRecognizer? _gestureRecognizer;
    private int _originalZIndex;
    private bool _isHoverInAnimated = false;

    #region Lifecycle

    protected override void OnAttachedTo(View bindable)
    {
        base.OnAttachedTo(bindable);
        _associatedView = bindable;

        // Get existing pointer gesture recognizer or create new one
        _gestureRecognizer = bindable.GestureRecognizers.OfType<PointerGestureRecognizer>().FirstOrDefault();

        if (_gestureRecognizer == null)
        {
            _gestureRecognizer = new PointerGestureRecognizer();
            bindable.GestureRecognizers.Add(_gestureRecognizer);
        }
        
        // Captured once at attach; a ZIndex change made later is not picked up, and hover-out
        // restores this value.
        _originalZIndex = _associatedView.ZIndex;
        
        _gestureRecognizer.PointerEntered += OnPointerEntered;
        _gestureRecognizer.PointerExited += OnPointerExited;
    }

    protected override void OnDetachingFrom(View bindable)
    {
        base.OnDetachingFrom(bindable);

        if (_gestureRecognizer != null)
        {
            _gestureRecognizer.PointerEntered -= OnPointerEntered;
            _gestureRecognizer.PointerExited -= OnPointerExited;
        }
    }

    #endregion

    private void OnPointerEntered(object? sender, PointerEventArgs e)
    {
        // The flag is cleared only in the HoverOut completion callback, so repeated enters are
        // ignored until a hover-out has finished or been interrupted.
        if (_isHoverInAnimated || _associatedView == null )
        {
            return;
        }

        _isHoverInAnimated = true;
        
        // Run animation after delay
        RunHoverInAnimation();

        IsHovering = true;
    }

    private void RunHoverInAnimation()
    {
        if (_associatedView == null)
            return;

        var animation = new Animation();

        // Start values come from the view's current state, so a hover-in that begins mid hover-out
        // continues from where the tile actually is.
        var startRotX = _associatedView.RotationX;
        var startRotY = _associatedView.RotationY;
        var startRotZ = _associatedView.Rotation;
        var startScale = _associatedView.Scale;

        // Use configured values directly
        var endRotX = this.RotationAngleX;
        var endRotY = this.RotationAngleY;
        var endRotZ = this.RotationAngleZ;
        var endScale = this.ScaleOnHover;
        var targetZIndex = this.OnHoverZIndex;

        // Add animation with delay: use Easing for smooth animation
        animation.Add(0, 1, new Animation(d =>
        {
            // Calculate delayed progress: delay progress is 0-delayPercent, rest is animation progress
            var delayPercent = HoverDelay / (double)(AnimationDuration + HoverDelay);
            
            // Because d has already passed through CubicIn, the hold period is measured on the
            // eased curve, not on elapsed time.
            var animationProgress = (d - delayPercent) / (1 - delayPercent);
            if (animationProgress < 0)
                return;
            
            _associatedView.RotationX = startRotX + (endRotX - startRotX) * animationProgress;
            _associatedView.RotationY = startRotY + (endRotY - startRotY) * animationProgress;
            _associatedView.Rotation = startRotZ + (endRotZ - startRotZ) * animationProgress;
            _associatedView.Scale = startScale + (endScale - startScale) * animationProgress;
            _associatedView.ZIndex = targetZIndex;
        }, 0, 1));

        // The rate is 16 ms per tick. The total length is AnimationDuration, and the delay share
        // above is taken out of that length.
        animation.Commit(_associatedView, "HoverIn", 16, AnimationDuration, Easing.CubicIn);
    }

    private void OnPointerExited(object? sender, PointerEventArgs e)
    {
        if (_associatedView == null)
            return;

        // Cancel any ongoing HoverIn animation
        _associatedView.AbortAnimation("HoverIn");

        // Animate back to normal state
        var startRotX = _associatedView.RotationX;
        var startRotY = _associatedView.RotationY;
        var startRotZ = _associatedView.Rotation;
        var startScale = _associatedView.Scale;
        var _ = _associatedView.ZIndex;

        // Destination: reset to normal state
        var endRotX = 0.0;
        var endRotY = 0.0;
        var endRotZ = 0.0;
        var endScale = 1.0;
        
        var animation = new Animation();
        
        animation.Add(0, 1, new Animation(d => {
            _associatedView.RotationX = startRotX + (endRotX - startRotX) * d;
            _associatedView.RotationY = startRotY + (endRotY - startRotY) * d;
            _associatedView.Rotation = startRotZ + (endRotZ - startRotZ) * d;
            _associatedView.Scale = startScale + (endScale - startScale) * d;
            _associatedView.ZIndex = _originalZIndex;
        }, 0, 1));
        
        // The finished callback also runs when the animation is interrupted, so the re-entry flag
        // is always released and ZIndex always restored.
        animation.Commit(_associatedView, "HoverOut", 16, AnimationDuration, Easing.CubicOut, (delta, interrupted) =>
        {
            _associatedView.ZIndex = _originalZIndex;
            _isHoverInAnimated = false;
        } );
        
        IsHovering = false;
    }

    #region Focus-based hover support

    /// <summary>
    /// Called when FocusHoverActive property changes. Triggers hover effect for keyboard focus.
    /// </summary>
    private static void OnFocusHoverActiveChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is GenericHoverBehavior behavior && behavior._associatedView != null)
        {
            // Synthetic calls pass null event args; both handlers never read them.
            if ((bool)newValue)
            {
                // Trigger hover effect for focus
                behavior.OnPointerEntered(behavior, null!);
            }
            else
            {
                // Remove hover effect when focus is lost
                behavior.OnPointerExited(behavior, null!);
            }
        }
    }

    /// <summary>
    /// Forces the hover effect to reset (for focus loss scenarios)
    /// </summary>
    public void ResetHover()
    {
        // No-op unless a hover is active, so calling this twice does not start a second hover-out.
        if (IsHovering)
        {
            OnPointerExited(this, null!);
        }
    }

    #endregion
}
