/*
 * Drives the image's built-in animation playback on a repeating cycle: it plays for Duration
 * milliseconds, then pauses for Delay milliseconds. Any change to Delay, Duration or AutoPlay
 * rebuilds the cycle through CreateAnimation, which the constructor also runs once.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Controls
{
    public class PausableImage : Image
    {
        public static readonly BindableProperty DelayProperty =
            BindableProperty.Create(nameof(Delay), typeof(double), typeof(PausableImage), 0d, propertyChanged: OnPropertyChanged);

        public static readonly BindableProperty DurationProperty =
            BindableProperty.Create(nameof(Duration), typeof(double), typeof(PausableImage), 0d, propertyChanged: OnPropertyChanged);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(PausableImage), false, propertyChanged: OnPropertyChanged);

        bool _isAnimating;

        public PausableImage()
        {
            CreateAnimation();
        }

        public double Delay
        {
            get => (double)GetValue(DelayProperty);
            set => SetValue(DelayProperty, value);
        }

        public double Duration
        {
            get => (double)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }

        public bool AutoPlay
        {
            get => (bool)GetValue(AutoPlayProperty);
            set => SetValue(AutoPlayProperty, value);
        }

        static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is PausableImage image)
            {
                image.CreateAnimation();
            }
        }

        public void CreateAnimation()
        {
            // The running cycle is aborted by its name so that only one cycle runs at a time
            // before the new settings apply.
            if (_isAnimating)
            {
                this.AbortAnimation("gifAnimation");
                _isAnimating = false;
            }

            // With AutoPlay off or a Duration that is not positive, playback stops and no cycle
            // starts.
            if (!AutoPlay || Duration <= 0)
            {
                IsAnimationPlaying = false;
                return;
            }

            _isAnimating = true;

            Animation animation = new Animation();
            // Progress runs from 0 to 1 over the whole cycle. With Duration 1000 and Delay 500,
            // the image plays while progress is below about 0.667, which is the first 1000 of 1500
            // ms.
            animation.Add(0, 1, new Animation(d => IsAnimationPlaying = d < Duration / (Duration + Delay), 0, 1));

            // The cycle length is Duration plus Delay, each cast to whole milliseconds. It ticks
            // every 16 ms and repeats without end.
            animation.Commit(this, "gifAnimation", 16, (uint) Duration + (uint) Delay, easing: Easing.Linear, repeat: () => true);
        }
    }
}
