/*
 * Shows a game's media as either an image or a looping video over a static background image, and
 * rotates through images on a timer. Assigning Media resets the selection and restarts playback
 * under a one-slot semaphore. Attaching a handler starts playback and detaching it stops playback.
 * A start follows MediaPriority: it plays the first video with looping, or rotates all images in a
 * background loop, or shows the first item. _cts, _animTask and _currentIndex are the shared state
 * that start, stop and the loop read and reset, and selection changes re-raise the computed
 * properties the constructor binds to.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using CommunityToolkit.Maui.Views;
using Zendavia.Models;
using Microsoft.Maui.Controls.Shapes;
using CommunityToolkit.Maui.Core;
using Color = Microsoft.Maui.Graphics.Color;

namespace Zendavia.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GameMediaOverlayView : ContentView, IDisposable
{
    public static readonly BindableProperty ShouldMuteProperty =
        BindableProperty.Create(nameof(ShouldMute), typeof(bool), typeof(GameMediaOverlayView), true);

    /// <summary>
    /// Defaults to true. It is bound two-way to the video element, so a mute toggled on the player
    /// writes back here.
    /// </summary>
    public bool ShouldMute { get => (bool)GetValue(ShouldMuteProperty); set => SetValue(ShouldMuteProperty, value); }

    public static readonly BindableProperty MediaAnimationSpeedProperty =
        BindableProperty.Create(nameof(MediaAnimationSpeed), typeof(int), typeof(GameMediaOverlayView), 1000);

    /// <summary>
    /// Milliseconds the image loop waits between images; the default is 1000.
    /// </summary>
    public int MediaAnimationSpeed { get => (int)GetValue(MediaAnimationSpeedProperty); set => SetValue(MediaAnimationSpeedProperty, value); }

    public static readonly BindableProperty MediaProperty =
        BindableProperty.Create(nameof(Media), typeof(ObservableCollection<GameMedium>), typeof(GameMediaOverlayView), null, propertyChanged: OnMediaChanged);

    public ObservableCollection<GameMedium> Media { get => (ObservableCollection<GameMedium>)GetValue(MediaProperty); set => SetValue(MediaProperty, value); }

    #region Animation

    /// <summary>
    /// Non-null while a run is active; both start paths treat a non-null value as already started
    /// and return.
    /// </summary>
    private CancellationTokenSource _cts;
    /// <summary>
    /// Task of the image rotation loop, kept so a stop can await its end; it stays null when a
    /// video or a single fallback item is shown.
    /// </summary>
    private Task _animTask;
    /// <summary>
    /// Lets only one start, stop or restart run at a time; the _NoGate methods expect their caller
    /// to hold it already.
    /// </summary>
    private readonly SemaphoreSlim _animGate = new(1, 1);
    /// <summary>
    /// Next position in the image snapshot; stops and the loop itself reset it to 0.
    /// </summary>
    private int _currentIndex;
    private bool _disposed;

    private static void OnMediaChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GameMediaOverlayView view) return;

        // The first item is selected at once, before the restart gets the gate. RestartAsync is
        // not awaited: it runs to its first await and continues in the background.
        view._currentIndex = 0;
        view.SelectedMedia = view.Media?.FirstOrDefault();
        view.RestartAsync();
    }

    #endregion

    public static readonly BindableProperty SelectedMediaProperty =
        BindableProperty.Create(nameof(SelectedMedia), typeof(GameMedium), typeof(GameMediaOverlayView), null, propertyChanged: OnSelectedMediaChanged);

    public GameMedium SelectedMedia { get => (GameMedium)GetValue(SelectedMediaProperty); set => SetValue(SelectedMediaProperty, value); }

    /// <summary>
    /// Every computed property below depends on SelectedMedia, so each is signalled so that the
    /// constructor's bindings re-read it.
    /// </summary>
    private static void OnSelectedMediaChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GameMediaOverlayView view) return;

        view.OnPropertyChanged(nameof(view.IsImage));
        view.OnPropertyChanged(nameof(view.IsVideo));
        view.OnPropertyChanged(nameof(view.VideoMedia));
        view.OnPropertyChanged(nameof(view.ImageMedia));
        view.OnPropertyChanged(nameof(view.ShowLoadingIndicator));
    }

    public static readonly BindableProperty ShowPlaybackControlsProperty =
        BindableProperty.Create(nameof(ShowPlaybackControls), typeof(bool), typeof(GameMediaOverlayView), false, propertyChanged: OnStaticBackgroundChanged);

    public bool ShowPlaybackControls { get => (bool)GetValue(ShowPlaybackControlsProperty); set => SetValue(ShowPlaybackControlsProperty, value); }

    public static readonly BindableProperty StaticBackgroundProperty =
        BindableProperty.Create(nameof(StaticBackground), typeof(string), typeof(GameMediaOverlayView), null, propertyChanged: OnStaticBackgroundChanged);

    public string StaticBackground { get => (string)GetValue(StaticBackgroundProperty); set => SetValue(StaticBackgroundProperty, value); }

    /// <summary>
    /// ImageMedia and HasStaticBackground read StaticBackground, so both are re-raised when it
    /// changes.
    /// </summary>
    private static void OnStaticBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GameMediaOverlayView view) return;

        view.OnPropertyChanged(nameof(view.ImageMedia));
        view.OnPropertyChanged(nameof(view.HasStaticBackground));
    }

    /// <summary>
    /// Only ImageMedia reads this. In OnHover mode with a background set, the image view shows the
    /// background instead of the selected image.
    /// </summary>
    public AnimationModeType AnimationMode { get => (AnimationModeType)GetValue(AnimationModeProperty); set => SetValue(AnimationModeProperty, value); }

    public enum AnimationModeType
    {
        None,
        AutoPlay,
        OnHover,
    }

    public static readonly BindableProperty AnimationModeProperty =
            BindableProperty.Create(nameof(AnimationMode), typeof(AnimationModeType), typeof(GameMediaOverlayView), AnimationModeType.None);

    /// <summary>
    /// Read by StartAccordingToPriorityAsync to decide whether videos or images are tried first;
    /// the default is Videos.
    /// </summary>
    public MediaPriorityType MediaPriority { get => (MediaPriorityType)GetValue(MediaPriorityProperty); set => SetValue(MediaPriorityProperty, value); }

    public enum MediaPriorityType
    {
        Images,
        Videos,
    }

    public static readonly BindableProperty MediaPriorityProperty =
            BindableProperty.Create(nameof(MediaPriority), typeof(MediaPriorityType), typeof(GameMediaOverlayView), MediaPriorityType.Videos);

    /// <summary>
    /// With nothing selected this is still true, so the image view stays visible and shows
    /// StaticBackground through ImageMedia.
    /// </summary>
    public bool IsImage => SelectedMedia?.IsImage == true || SelectedMedia == null;
    public bool IsVideo => SelectedMedia?.IsVideo == true;

    /// <summary>
    /// Example: OnHover with background "bg" gives "bg". Otherwise a selected image gives its
    /// Medium, a selected video gives null, and no selection gives StaticBackground.
    /// </summary>
    public string ImageMedia =>
        (AnimationMode == AnimationModeType.OnHover && StaticBackground != null) ? StaticBackground :
        (SelectedMedia?.IsImage == true) ? SelectedMedia.Medium :
        SelectedMedia != null ? null : StaticBackground;

    public string VideoMedia => (SelectedMedia?.IsVideo == true) ? SelectedMedia.Medium : null;
    public bool? HasStaticBackground => StaticBackground != null;

    /// <summary>
    /// True for any selected image. For a video it is true only while the last reported player
    /// state is Buffering or Opening.
    /// </summary>
    public bool ShowLoadingIndicator =>
        (SelectedMedia?.IsImage == true) ||
        (SelectedMedia?.IsVideo == true &&
         (_cachedState == MediaElementState.Buffering ||
          _cachedState == MediaElementState.Opening));

    /// <summary>
    /// Last state reported by the video element's StateChanged event; it holds the enum's default
    /// until the first event arrives.
    /// </summary>
    private MediaElementState _cachedState;

    public GameMediaOverlayView()
    {
        InitializeComponent();

        // These bindings name this view as their source, so they follow its own properties
        // whatever BindingContext is inherited.
        FallbackImage.SetBinding(Image.SourceProperty, new Binding(nameof(StaticBackground), source: this) { Mode = BindingMode.OneWay });
        MediaImage.SetBinding(Image.SourceProperty, new Binding(nameof(ImageMedia), source: this) { Mode = BindingMode.OneWay });
        MediaImage.SetBinding(IsVisibleProperty, new Binding(nameof(IsImage), source: this) { Mode = BindingMode.OneWay });

        MediaVideo.SetBinding(MediaElement.SourceProperty, new Binding(nameof(VideoMedia), source: this) { Mode = BindingMode.OneWay });
        MediaVideo.SetBinding(IsVisibleProperty, new Binding(nameof(IsVideo), source: this) { Mode = BindingMode.OneWay });
        MediaVideo.SetBinding(MediaElement.ShouldShowPlaybackControlsProperty, new Binding(nameof(ShowPlaybackControls), source: this) { Mode = BindingMode.OneWay });
        MediaVideo.SetBinding(MediaElement.ShouldMuteProperty, new Binding(nameof(ShouldMute), source: this, mode: BindingMode.TwoWay));

        MediaVideo.StateChanged += MediaVideo_StateChanged;

        LoadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(
            path: nameof(ShowLoadingIndicator),
            mode: BindingMode.OneWay,
            source: this));
    }

    /// <summary>
    /// Caches the player state and re-raises ShowLoadingIndicator, which reads it.
    /// </summary>
    private void MediaVideo_StateChanged(object? sender, MediaStateChangedEventArgs e)
    {
        _cachedState = e.NewState;
        OnPropertyChanged(nameof(ShowLoadingIndicator));
    }

    /// <summary>
    /// A null Handler means the view was detached, so playback stops and the selection resets. A
    /// new handler starts playback only when no run is active, and that start is not awaited.
    /// </summary>
    protected override async void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        if (Handler == null)
            await StopAsync();                 // async, no .Wait()
        else if (_cts == null)
            StartAsync();                  // fire-and-forget
    }


    /// <summary>
    /// Copies the image items at call time, so the loop keeps a fixed list even if Media changes
    /// later; it is empty when Media is null.
    /// </summary>
    private GameMedium[] SnapshotImages()
    {
        return Media?.Where(m => m.IsImage).ToArray() ?? [];
    }

    private bool TrySelectFirstVideo(out GameMedium video)
    {
        video = Media?.FirstOrDefault(m => m.IsVideo);
        return video != null;
    }

    /// <summary>
    /// Does nothing after Dispose or without a handler. After the gate is taken, a non-null _cts
    /// means another start already ran.
    /// </summary>
    private async Task StartAsync()
    {
        if (_disposed || Handler == null)
            return;

        // After ConfigureAwait(false) the rest may run off the UI thread, so every selection
        // change goes through Dispatcher.
        await _animGate.WaitAsync().ConfigureAwait(false);
        try
        {
            if (_cts != null)
                return;

            _cts = new CancellationTokenSource();
            var token = _cts.Token;

            await StartAccordingToPriorityAsync(token).ConfigureAwait(false);
        }
        finally
        {
            _animGate.Release();
        }
    }

    /// <summary>
    /// The body of StartAsync without the gate and without the handler or disposed check;
    /// RestartAsync calls it while holding the gate.
    /// </summary>
    private async Task StartCore_NoGateAsync()
    {
        if (_cts != null)
            return;

        _cts = new CancellationTokenSource();
        var token = _cts.Token;

        await StartAccordingToPriorityAsync(token).ConfigureAwait(false);
    }

    /// <summary>
    /// Videos priority tries the first video, then the image loop, then the first item; Images
    /// priority tries the image loop first. Example: with Media [image A, video V, image B], Videos
    /// loops V while Images rotates A and B.
    /// </summary>
    private async Task StartAccordingToPriorityAsync(CancellationToken token)
    {
        if (MediaPriority == MediaPriorityType.Videos)
        {
            if (TrySelectFirstVideo(out var video))
            {
                // Throws OperationCanceledException if the token was cancelled before the
                // dispatcher runs the selection.
                await SetSelectedAsync(video, token).ConfigureAwait(false);
                Dispatcher.Dispatch(() => MediaVideo.ShouldLoopPlayback = true);

                _animTask = null;
                return;
            }

            var images = SnapshotImages();
            if (images.Length > 0)
            {
                // Not awaited: the loop runs in the background, and its task is stored so a stop
                // can cancel and await it.
                _animTask = RunImageLoopAsync(token, images);
                return;
            }

            // No video or image was found, so the first item, or null, is selected.
            await Dispatcher.DispatchAsync(() =>
            {
                var first = Media?.FirstOrDefault();
                SelectedMedia = first;
                return first;
            });
        }
        else
        {
            var images = SnapshotImages();
            if (images.Length > 0)
            {
                _animTask = RunImageLoopAsync(token, images);
                return;
            }

            if (TrySelectFirstVideo(out var video))
            {
                await SetSelectedAsync(video, token).ConfigureAwait(false);
                Dispatcher.Dispatch(() => MediaVideo.ShouldLoopPlayback = true);

                _animTask = null;
                return;
            }

            await Dispatcher.DispatchAsync(() =>
            {
                var first = Media?.FirstOrDefault();
                SelectedMedia = first;
                return first;
            });
        }
    }

    /// <summary>
    /// Swaps _cts and _animTask out at once so a later start never sees the old values. It then
    /// cancels, awaits the loop's end and resets to the first item.
    /// </summary>
    private async Task StopAsync()
    {
        await _animGate.WaitAsync().ConfigureAwait(false);
        try
        {
            var cts = Interlocked.Exchange(ref _cts, null);
            var animTaskRef = Interlocked.Exchange(ref _animTask, null);

            if (cts != null)
            {
                // Any exception from Cancel is swallowed so that disposal and the rest of the stop
                // still run.
                try { cts.Cancel(); } catch { }
                cts.Dispose();
            }

            if (animTaskRef != null)
            {
                // The loop handles cancellation of its own delay, but a cancelled SetSelectedAsync
                // surfaces here and is swallowed.
                try { await animTaskRef.ConfigureAwait(false); }
                catch (OperationCanceledException) { }
            }

            _currentIndex = 0;

            // Errors from dispatching the reset are ignored so StopAsync itself completes without
            // an exception.
            try
            {
                await Dispatcher.DispatchAsync(() =>
                {
                    var first = Media?.FirstOrDefault();
                    SelectedMedia = first;
                    return first;
                });
            }
            catch
            {
            }
        }
        finally
        {
            _animGate.Release();
        }
    }
    /// <summary>
    /// Holds the gate across both halves, so no other start or stop can slip in between them.
    /// </summary>
    private async Task RestartAsync()
    {
        await _animGate.WaitAsync().ConfigureAwait(false);
        try
        {
            await StopCore_NoGateAsync().ConfigureAwait(false);
            await StartCore_NoGateAsync().ConfigureAwait(false);
        }
        finally
        {
            _animGate.Release();
        }
    }


    /// <summary>
    /// Same steps as StopAsync, but it does not take the gate and does not swallow dispatcher
    /// errors; its caller must hold the gate.
    /// </summary>
    private async Task StopCore_NoGateAsync()
    {
        var cts = Interlocked.Exchange(ref _cts, null);
        var animTaskRef = Interlocked.Exchange(ref _animTask, null);

        if (cts != null)
        {
            try { cts.Cancel(); } catch { }
            cts.Dispose();
        }

        if (animTaskRef != null)
        {
            try { await animTaskRef.ConfigureAwait(false); }
            catch (OperationCanceledException) { }
        }

        _currentIndex = 0;

        await Dispatcher.DispatchAsync(() =>
        {
            var first = Media?.FirstOrDefault();
            SelectedMedia = first;
            return first;
        });
    }

    /// <summary>
    /// Cancellation is checked on the UI thread just before the assignment, so a stop's reset is
    /// not overwritten by a late selection.
    /// </summary>
    private Task SetSelectedAsync(GameMedium medium, CancellationToken ct)
    {
        return Dispatcher.DispatchAsync(() =>
        {
            ct.ThrowIfCancellationRequested();
            SelectedMedia = medium;
        });
    }

    /// <summary>
    /// Shows snapshot[0] at once. Then, until cancelled, it selects the current index, advances it
    /// modulo the length and waits MediaAnimationSpeed ms. Example with 3 images: 0 first, then 0,
    /// 1, 2, 0, ...
    /// </summary>
    private async Task RunImageLoopAsync(CancellationToken ct, GameMedium[] imagesSnapshot)
    {
        _currentIndex = 0;

        if (imagesSnapshot.Length == 0)
        {
            await Dispatcher.DispatchAsync(() =>
            {
                var first = Media?.FirstOrDefault();
                SelectedMedia = first;
                return first;
            });
            return;
        }

        // Show first immediately
        await SetSelectedAsync(imagesSnapshot[0], ct).ConfigureAwait(false);

        // A single image needs no rotation, so the task ends and that image stays selected.
        if (imagesSnapshot.Length == 1)
            return;

        while (!ct.IsCancellationRequested)
        {
            // Keeps the index inside the snapshot even if it was set outside this loop.
            if (_currentIndex >= imagesSnapshot.Length)
                _currentIndex = 0;

            await SetSelectedAsync(imagesSnapshot[_currentIndex], ct).ConfigureAwait(false);

            _currentIndex = (_currentIndex + 1) % imagesSnapshot.Length;

            try
            {
                // Cancelling the token ends the wait early, so a stop never waits a full interval.
                await Task.Delay(MediaAnimationSpeed, ct).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // cancelled: exit loop and finish task normally
                break;
            }
        }
    }
    /// <summary>
    /// A second call returns at once. The stop runs in the background, and any _cts still present
    /// is disposed with the gate on a thread-pool continuation.
    /// </summary>
    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;

        MediaVideo.StateChanged -= MediaVideo_StateChanged;

        // Disposes the gate only after the stop has finished, so it is not disposed while still held.
        // The stop is not waited on here, because it needs the UI thread that may be calling this.
        _ = StopAsync().ContinueWith(_ =>
        {
            _animGate.Dispose();
            _cts?.Dispose();
        }, TaskScheduler.Default);
    }
}
