/*
 * Cycles through a list of image source strings, cross-fading a foreground image in over a
 * background image that then takes the same source. Play cancels any running loop and starts a new
 * one with a fresh cancellation token. Pause cancels the loop but keeps the current index, so the
 * next Play resumes from the image on screen. Stop cancels the loop and shows the first image
 * again. Setting Sources to null or an empty list cancels the loop, and setting Sources before any
 * Play resets the display.
 */
using Zendavia.Controls.Interfaces;

namespace Zendavia.Controls;

public partial class ImageSlideshow : ContentView, IMediaPlayerView
{
    /// <summary>
    /// Belongs to the running loop; it stays null until the first Play, and OnSourcesChanged relies
    /// on that to tell whether playback has ever started.
    /// </summary>
    private CancellationTokenSource? _cts;
    private int _currIndex = 0;

    public static readonly BindableProperty AspectProperty = BindableProperty.Create(
        nameof(Aspect),
        typeof(Aspect),
        typeof(ImageSlideshow),
        Aspect.AspectFill);

    /// <summary>
    /// IsValidDelay rejects any value below 500.
    /// </summary>
    public static readonly BindableProperty DelayMsProperty = BindableProperty.Create(
        nameof(DelayMs),
        typeof(int),
        typeof(ImageSlideshow),
        1000,
        validateValue: IsValidDelay);

    /// <summary>
    /// defaultValueCreator gives each instance its own empty list instead of one shared default
    /// list.
    /// </summary>
    public static readonly BindableProperty SourcesProperty = BindableProperty.Create(
        nameof(Sources),
        typeof(List<string>),
        typeof(ImageSlideshow),
        null,
        BindingMode.OneWay,
        propertyChanging: OnSourcesChanging,
        propertyChanged: OnSourcesChanged,
        defaultValueCreator: _ => new List<string>());


    public ImageSlideshow()
    {
        InitializeComponent();
    }

    public Aspect Aspect
    {
        get => (Aspect)GetValue(AspectProperty);
        set => SetValue(AspectProperty, value);
    }

    public int DelayMs {
        get => (int)GetValue(DelayMsProperty);
        set => SetValue(DelayMsProperty, value);
    }

    public List<string> Sources
    { 
        get => (List<string>)GetValue(SourcesProperty);
        set => SetValue(SourcesProperty, value); 
    }

    public void Play()
    {
        // Cancelling the previous token first keeps a single loop driving the two images; the old
        // loop stops at its next delay.
        _cts?.Cancel();
        _cts = new CancellationTokenSource();
        _ = StartSlideshow(_cts.Token);
    }

    public void Pause()
    {
        _cts?.Cancel();
    }

    public void Stop()
    {
        _cts?.Cancel();
        Reset();
    }

    private async Task StartSlideshow(CancellationToken token)
    {
        if (Sources == null || Sources.Count == 0)
        {
            return;
        }

        // Sources may have shrunk while paused, for example paused at index 4 with three sources
        // left, so the index restarts at 0.
        if (_currIndex >= Sources.Count)
        {
            _currIndex = 0;
        }

        // The current image is shown underneath with the foreground hidden, and one full delay
        // passes before the first transition.
        XamlBackgroundImage.Source = Sources[_currIndex];
        XamlForegroundImage.Opacity = 0;
        await Task.Delay(DelayMs, token);

        while (!token.IsCancellationRequested)
        {
            try
            {
                // Wraps around the list: with 3 sources, index 2 becomes 0.
                _currIndex = (_currIndex + 1) % Sources.Count;
                string nextImageSource = Sources[_currIndex];

                XamlForegroundImage.Source = nextImageSource;
                // The token is observed only at Task.Delay, so a fade or image load already in
                // progress finishes before the loop stops.
                await XamlForegroundImage.FadeToAsync(1, 500, Easing.CubicInOut);

                // The background takes the same image and is awaited until loaded, so hiding the
                // foreground afterwards reveals no blank frame.
                XamlBackgroundImage.Source = nextImageSource;
                await WaitForImageLoad(XamlBackgroundImage);
                await Task.Delay(DelayMs, token);
                XamlForegroundImage.Opacity = 0;
            }
            catch (TaskCanceledException)
            {
                break;
            }
        }
    }

    private Task WaitForImageLoad(Image image)
    {
        // Completes at once if the image is already loaded, otherwise on its next Loaded event;
        // the handler removes itself, so it runs at most once.
        TaskCompletionSource tcs = new();

        if (image.IsLoaded)
        {
            tcs.TrySetResult();
        }
        else
        {
            EventHandler? handler = null;

            handler = (s, e) =>
            {
                image.Loaded -= handler;
                tcs.TrySetResult();
            };

            image.Loaded += handler;
        }

        return tcs.Task;
    }

    private void Reset()
    {
        _currIndex = 0;
        // With null or empty Sources the background source becomes null.
        XamlBackgroundImage.Source = Sources?.FirstOrDefault();
        XamlForegroundImage.Opacity = 0;
    }

    private static bool IsValidDelay(BindableObject view, object value)
    {
        // For example, 499 is rejected and 500 is accepted.
        return value is int && (int)value >= 500;
    }

    private static void OnSourcesChanging(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        if (bindable is not ImageSlideshow slideshow)
            return;

        // If new list is null or empty, stop slideshow and wait.
        if (newValue is not List<string> list || list.Count == 0)
        {
            // Only cancels: the index and current image stay as they are until the next Play.
            slideshow._cts?.Cancel();
        }
    }

    private static void OnSourcesChanged(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        if (bindable is not ImageSlideshow slideshow)
            return;

        // On first initial population, reset and wait for playback.
        if (slideshow._cts == null)
        {
            slideshow.Reset();
        }
    }
}
