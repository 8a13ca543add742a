/*
 * Runs a three-dot loading animation that scales Dot1, Dot2 and Dot3 in a staggered 1.5-second
 * loop. The loop runs while IsAnimating is true and the control is loaded. The property callback,
 * Loaded, Unloaded, a change to a null Window and removal from the parent all route to
 * StartAnimation or StopAnimation. The private _isAnimating flag prevents a second start and
 * decides whether each cycle repeats.
 */
using Microsoft.Maui.Layouts;

namespace Zendavia.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TextLoadingIcon : ContentView
{
    /// <summary>
    /// Tracks whether the loop is actually running. IsAnimating can be true before the control
    /// loads, while StartAnimation refuses to run until IsLoaded, so the Loaded handler starts it
    /// later.
    /// </summary>
    private bool _isAnimating;

    public bool IsAnimating
    {
        get => (bool)GetValue(IsAnimatingProperty);
        set => SetValue(IsAnimatingProperty, value);
    }
    
    public static readonly BindableProperty IsAnimatingProperty =
        BindableProperty.Create(
            nameof(IsAnimating),
            typeof(bool),
            typeof(TextLoadingIcon),
            false,
            propertyChanged: OnIsAnimatingChanged);
    
    private static void OnIsAnimatingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is TextLoadingIcon control)
        {
            if ((bool)newValue)
                control.StartAnimation();
            else
                control.StopAnimation();
        }
    }

    
    public TextLoadingIcon()
    {
        InitializeComponent();
        
        // Lifecycle 이벤트 핸들러 연결
        Loaded += (_, _) =>
        {
            // IsAnimating이 true면 애니메이션 시작
            if (IsAnimating)
                StartAnimation();
        };
        
        Unloaded += (_, _) => StopAnimation();
        
        // Window가 변경될 때도 처리
        PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(Window))
            {
                // Window가 null이 되면 애니메이션 중지
                if (Window == null)
                    StopAnimation();
            }
        };
    }

    private void StartAnimation()
    {
        if (_isAnimating || !IsLoaded)
            return;

        _isAnimating = true;
        
        // Scale 애니메이션
        this.Animate("DotAnimation", progress =>
        {
            // progress 0~1 범위를 점들의 크기로 변환
            // Dot1: 0~0.6
            // Dot2: 0.1~0.7
            // Dot3: 0.2~0.8
            Dot1.Scale = progress > 0.6 ? 0 : (progress > 0.3 ? (0.6 - progress) / 0.3 : progress / 0.3);
            Dot2.Scale = (progress > 0.7 || progress < 0.1) ? 0 : (progress > 0.4 ? (0.7 - progress) / 0.3 : (progress - 0.1) / 0.3);
            Dot3.Scale = (progress > 0.8 || progress < 0.2) ? 0 : (progress > 0.5 ? (0.8 - progress) / 0.3 : (progress - 0.2) / 0.3);
        },
        length: 1500,
        easing: Easing.Linear,
        finished: (_, _) =>
        {
            // 애니메이션 완료 후 IsAnimating 재확인
            if (!this.AnimationIsRunning("DotAnimation"))
                _isAnimating = false;
        },
        // repeat: continuation 함수로 원활한 반복
        repeat: () => _isAnimating && IsLoaded);
    }

    private void StopAnimation()
    {
        _isAnimating = false;
        // The flag is cleared first, so the repeat callback returns false and the loop does not
        // restart.
        this.AbortAnimation("DotAnimation");
    }

    protected override void OnParentChanged()
    {
        base.OnParentChanged();
        
        if (Parent == null)
            StopAnimation();
    }
}
