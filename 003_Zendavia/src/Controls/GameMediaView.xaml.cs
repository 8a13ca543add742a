/*
 * Shows a game's media in one frame, as either a still image or a video, and decides when it
 * animates. Changes to Media or StaticBackground pick a starting frame through SetInitialFrame and
 * then call SafeRefreshPlaybackAsync, which reads AnimationMode to start, reset or stop playback.
 * Playback runs inside a PlaybackSession that owns a cancellation source and a background task.
 * ReplaceSessionAsync is the only code that assigns the current session, and it disposes the old
 * one before starting the new one. AutoPlay and ForcedAutoPlay play once the view is ready, while
 * OnHover plays after a short pointer or focus hover and resets when the hover ends.
 */
using System.Collections.ObjectModel;
using System.Threading;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using Zendavia.Services.StateManagement;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.Controls;

public partial class GameMediaView : ContentView
{
    /// <summary>
    /// Toggling this re-raises ImageMedia, because in OnHover mode the static background is shown
    /// only while not animating.
    /// </summary>
    public static readonly BindableProperty IsAnimatingProperty =
        BindableProperty.Create(nameof(IsAnimating), typeof(bool), typeof(GameMediaView), propertyChanged: OnIsAnimatingChanged);

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(GameMediaView));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(GameMediaView));

    /// <summary>
    /// Milliseconds between slideshow steps in RunSlideshowAsync; it is passed straight to
    /// Task.Delay.
    /// </summary>
    public static readonly BindableProperty MediaAnimationSpeedProperty =
        BindableProperty.Create(nameof(MediaAnimationSpeed), typeof(int), typeof(GameMediaView), 1000);

    public static readonly BindableProperty MediaProperty =
        BindableProperty.Create(nameof(Media), typeof(ObservableCollection<GameMedium>), typeof(GameMediaView),
            propertyChanged: OnMediaChanged);

    public static readonly BindableProperty SelectedMediaProperty =
        BindableProperty.Create(nameof(SelectedMedia), typeof(GameMedium), typeof(GameMediaView),
            propertyChanged: OnSelectedMediaChanged);

    public static readonly BindableProperty ShowPlaybackControlsProperty =
        BindableProperty.Create(nameof(ShowPlaybackControls), typeof(bool), typeof(GameMediaView), false);

    public static readonly BindableProperty StaticBackgroundProperty =
        BindableProperty.Create(nameof(StaticBackground), typeof(string), typeof(GameMediaView),
            propertyChanged: OnStaticBackgroundChanged);

    /// <summary>
    /// Focus-driven hover: true starts the same hover path as a pointer entering, and false ends
    /// it, through ApplyFocusHover.
    /// </summary>
    public static readonly BindableProperty FocusHoverActiveProperty =
        BindableProperty.Create(nameof(FocusHoverActive), typeof(bool), typeof(GameMediaView), false,
            propertyChanged: (b, _, n) => ((GameMediaView)b).ApplyFocusHover((bool)n));

    public static readonly BindableProperty VideoMutedProperty =
        BindableProperty.Create(nameof(VideoMuted), typeof(bool), typeof(GameMediaView), true);

    public static readonly BindableProperty AnimationModeProperty =
        BindableProperty.Create(nameof(AnimationMode), typeof(AnimationModeType), typeof(GameMediaView), AnimationModeType.None);

    /// <summary>
    /// One playback run. Its token is handed to the run delegate, and disposing it cancels that
    /// run, stops the shared playback service and waits for the task to finish.
    /// </summary>
    private sealed class PlaybackSession : IAsyncDisposable
    {
        private readonly CancellationTokenSource _cts = new();
        private readonly GameMediaView _view;
        private Task? _task;

        public PlaybackSession(GameMediaView view)
        {
            _view = view;
        }

        public CancellationToken Token => _cts.Token;

        public void Start(Func<CancellationToken, Task> run)
        {
            // The run executes on the thread pool, so any UI change it makes has to be marshalled
            // through MainThread.
            _task = Task.Run(() => run(_cts.Token));
        }

        public async ValueTask DisposeAsync()
        {
            // Cancelling first lets the waits in RunVideoAsync and RunSlideshowAsync end before
            // the task is awaited below.
            _cts.Cancel();

            try
            {
                // Any failure while stopping is ignored, so that the task is still awaited and the
                // source is still disposed.
                if (_view._mediaPlaybackService != null)
                    await _view._mediaPlaybackService.StopAsync();
            }
            catch
            {
            }

            // Only cancellation exceptions are swallowed here; any other fault from the run
            // propagates to ReplaceSessionAsync, whose finally still releases the gate.
            if (_task is not null)
                try
                {
                    await _task;
                }
                catch (TaskCanceledException)
                {
                }
                catch (OperationCanceledException)
                {
                }

            _cts.Dispose();
        }
    }

    /// <summary>
    /// Guards only the read-and-swap of _session, which makes the exchange atomic, while
    /// _sessionGate covers the awaited disposal and start that a lock cannot span.
    /// </summary>
    private readonly object _sessionLock = new();
    private readonly SemaphoreSlim _sessionGate = new(1, 1);

    private IMediaPlaybackService? _mediaPlaybackService;
    /// <summary>
    /// Cancels a pending 200 ms hover delay, so that a quick enter and exit never starts playback.
    /// </summary>
    private CancellationTokenSource? _hoverDelayCts;
    /// <summary>
    /// The current playback run, or null when nothing plays; it is assigned only inside
    /// ReplaceSessionAsync.
    /// </summary>
    private PlaybackSession? _session;

    public GameMediaView()
    {
        InitializeComponent();

        // The image and its visibility bind to computed properties on this view, so each one
        // refreshes only when a matching OnPropertyChanged is raised.
        MediaImage.SetBinding(Image.SourceProperty, new Binding(nameof(ImageMedia), source: this));
        MediaImage.SetBinding(IsVisibleProperty, new Binding(nameof(IsImage), source: this));

        // The mute button flips the player's own ShouldMute; VideoMuted is synced back from the
        // player in MediaVideo_StateChanged.
        MuteVideoButton.Command = new Command(() =>
        {
            if (MediaVideo == null) return;
            MediaVideo.ShouldMute = !MediaVideo.ShouldMute;
        });

        LoadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(ShowLoadingIndicator), source: this));
        MuteVideoButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsVideo), source: this));

        Select.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
        Select.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));

        PointerCapture.PointerEntered += (_, _) =>
        {
            // When the focus manager is enabled, hover starts only through FocusHoverActive, never
            // through the pointer, but pointer exit still ends hover either way.
            if (!Zendavia.Focus.FocusManager.IsEnabled)
                HandleHoverAnimationStart();
        };
        PointerCapture.PointerExited += (_, _) => HandleHoverAnimationEnd();
    }

    public bool IsAnimating
    {
        get => (bool)GetValue(IsAnimatingProperty);
        set => SetValue(IsAnimatingProperty, value);
    }

    private static void OnIsAnimatingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is GameMediaView view)
            view.OnPropertyChanged(nameof(ImageMedia));
    }

    public System.Windows.Input.ICommand Command
    {
        get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public int MediaAnimationSpeed
    {
        get => (int)GetValue(MediaAnimationSpeedProperty);
        set => SetValue(MediaAnimationSpeedProperty, value);
    }

    public ObservableCollection<GameMedium>? Media
    {
        get => (ObservableCollection<GameMedium>?)GetValue(MediaProperty);
        set => SetValue(MediaProperty, value);
    }

    /// <summary>
    /// A new collection clears the selection before choosing a frame, so the computed properties
    /// are raised even when the same item is picked again.
    /// </summary>
    private static void OnMediaChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GameMediaView view)
            return;

        view.SelectedMedia = null;
        view.SetInitialFrame();
        view.SafeRefreshPlaybackAsync();
    }

    public GameMedium? SelectedMedia
    {
        get => (GameMedium?)GetValue(SelectedMediaProperty);
        set => SetValue(SelectedMediaProperty, value);
    }

    /// <summary>
    /// Every property computed from SelectedMedia is re-raised here, because bindings only notice
    /// these properties through these calls.
    /// </summary>
    private static void OnSelectedMediaChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GameMediaView view)
            return;

        view.OnPropertyChanged(nameof(IsImage));
        view.OnPropertyChanged(nameof(IsVideo));
        view.OnPropertyChanged(nameof(VideoMedia));
        view.OnPropertyChanged(nameof(ImageMedia));
        view.OnPropertyChanged(nameof(ShowLoadingIndicator));
    }

    public bool ShowPlaybackControls
    {
        get => (bool)GetValue(ShowPlaybackControlsProperty);
        set => SetValue(ShowPlaybackControlsProperty, value);
    }

    public string? StaticBackground
    {
        get => (string?)GetValue(StaticBackgroundProperty);
        set => SetValue(StaticBackgroundProperty, value);
    }

    private static void OnStaticBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GameMediaView view)
            return;

        view.OnPropertyChanged(nameof(ImageMedia));
        view.OnPropertyChanged(nameof(HasStaticBackground));
        view.SetInitialFrame();
        view.SafeRefreshPlaybackAsync();
    }

    public bool FocusHoverActive
    {
        get => (bool)GetValue(FocusHoverActiveProperty);
        set => SetValue(FocusHoverActiveProperty, value);
    }

    public bool VideoMuted
    {
        get => (bool)GetValue(VideoMutedProperty);
        set => SetValue(VideoMutedProperty, value);
    }

    /// <summary>
    /// A null selection counts as an image, so that the image slot stays visible to show the static
    /// background.
    /// </summary>
    public bool IsImage => SelectedMedia is { IsImage: true } || SelectedMedia is null;
    public bool IsVideo => SelectedMedia is { IsVideo: true };

    /// <summary>
    /// ForcedAutoPlay ignores pointer and focus hover, so autoplay cannot be interrupted by it.
    /// </summary>
    public bool IgnorePointer => AnimationMode == AnimationModeType.ForcedAutoPlay;

    /// <summary>
    /// Ready means attached to a platform handler, visible, and having at least one medium or a
    /// non-empty static background.
    /// </summary>
    public bool IsReady()
    {
        if (Handler is null || !IsVisible) return false;
        return Media?.Count > 0 || !string.IsNullOrEmpty(StaticBackground);
    }

    /// <summary>
    /// The image source. Outside OnHover it is the selected image, or StaticBackground when nothing
    /// is selected. In OnHover a set StaticBackground covers the selection until animation starts.
    /// Example: OnHover, background "bg", selected image "a": shows "bg" while IsAnimating is false
    /// and "a" once it is true.
    /// </summary>
    public string? ImageMedia
    {
        get
        {
            if (AnimationMode != AnimationModeType.OnHover)
                return SelectedMedia is { IsImage: true } ? SelectedMedia.Medium : SelectedMedia is null ? StaticBackground : null;

            if (StaticBackground is not null && !IsAnimating)
                return StaticBackground;

            return SelectedMedia is { IsImage: true } ? SelectedMedia.Medium : SelectedMedia is null ? StaticBackground : null;
        }
    }

    public string? VideoMedia => SelectedMedia is { IsVideo: true } ? SelectedMedia.Medium : null;

    public bool? HasStaticBackground => StaticBackground is not null;

    /// <summary>
    /// Each player state change copies the player's mute state into VideoMuted and re-raises
    /// ShowLoadingIndicator, whose value depends on CurrentState.
    /// </summary>
    private void MediaVideo_StateChanged(object sender, CommunityToolkit.Maui.Core.MediaStateChangedEventArgs e)
    {
        if (sender is CommunityToolkit.Maui.Views.MediaElement media)
            VideoMuted = media.ShouldMute;

        OnPropertyChanged(nameof(ShowLoadingIndicator));
    }

    /// <summary>
    /// For video, true only while the player is opening or buffering; with no selection, false.
    /// </summary>
    public bool ShowLoadingIndicator =>
        SelectedMedia is { IsImage: true }
            ? true
            : SelectedMedia is { IsVideo: true }
                ? MediaVideo?.CurrentState == CommunityToolkit.Maui.Core.MediaElementState.Buffering ||
                  MediaVideo?.CurrentState == CommunityToolkit.Maui.Core.MediaElementState.Opening
                : false;

    public AnimationModeType AnimationMode
    {
        get => (AnimationModeType)GetValue(AnimationModeProperty);
        set => SetValue(AnimationModeProperty, value);
    }

    public enum AnimationModeType
    {
        None,
        AutoPlay,
        OnHover,
        ForcedAutoPlay
    }

    /// <summary>
    /// In OnHover the first image is preferred. If there is none and a static background exists,
    /// the selection stays null so that the background shows. In other modes the first video is
    /// picked, or else the first item. Example: [image A, video V] picks A in OnHover and V
    /// otherwise.
    /// </summary>
    private void SetInitialFrame()
    {
        if (Media is { Count: > 0 })
        {
            GameMedium? first = null;

            if (AnimationMode == AnimationModeType.OnHover)
            {
                first = Media.FirstOrDefault(m => m.IsImage);
                if (first is null && StaticBackground is not null)
                {
                    SelectedMedia = null;
                    return;
                }
            }
            else
            {
                first = Media.FirstOrDefault(m => m.IsVideo) ?? Media[0];
            }

            SelectedMedia = first;
            return;
        }

        SelectedMedia = null;
    }

    /// <summary>
    /// Brings playback in line with the current mode and visibility. It is called after media,
    /// background, handler or parent changes, and cancellation is swallowed.
    /// </summary>
    public async Task SafeRefreshPlaybackAsync()
    {
        try
        {
            if (Handler == null || !IsVisible)
            {
                await StopAllPlaybackAndResetAsync();
                return;
            }

            switch (AnimationMode)
            {
                // AutoPlay modes replace any running session with a fresh autoplay run, or reset
                // to the initial frame when there is nothing to show.
                case AnimationModeType.AutoPlay or AnimationModeType.ForcedAutoPlay:
                    if (IsReady())
                        await ReplaceSessionAsync(ct => RunAutoPlayAsync(ct));
                    else
                        await StopAllPlaybackAndResetAsync();
                    break;
                // OnHover never plays here; it waits for a hover to start, so any run is stopped
                // and the still frame is restored.
                case AnimationModeType.OnHover:
                    await StopSessionAsync();
                    IsAnimating = false;
                    SetInitialFrame();
                    break;
                default:
                    await StopAllPlaybackAndResetAsync();
                    break;
            }
        }
        catch (TaskCanceledException)
        {
        }
    }

    /// <summary>
    /// Passing null only stops the current session. The new session is stored before the old one is
    /// disposed but is started after it, so the old run has stopped the shared playback service
    /// before new playback begins.
    /// </summary>
    private async Task ReplaceSessionAsync(Func<CancellationToken, Task>? run)
    {
        PlaybackSession? previous;
        // The gate serialises replacements so the old session is fully disposed before the new
        // one starts.
        await _sessionGate.WaitAsync();
        try
        {
            lock (_sessionLock)
            {
                previous = _session;
                _session = run is null ? null : new PlaybackSession(this);
            }

            if (previous is not null)
                await previous.DisposeAsync();

            if (run is not null)
                _session!.Start(run);
        }
        finally
        {
            _sessionGate.Release();
        }
    }

    private Task StopSessionAsync() => ReplaceSessionAsync(null);

    /// <summary>
    /// Stop, then clear IsAnimating, then pick the frame, so the frame is not replaced by a run
    /// still in flight.
    /// </summary>
    private async Task StopAllPlaybackAndResetAsync()
    {
        await StopSessionAsync();
        IsAnimating = false;
        SetInitialFrame();
    }

    /// <summary>
    /// Resets to the still frame on the UI thread, then plays the first video if there is one, or
    /// else cycles through the images.
    /// </summary>
    private async Task RunAutoPlayAsync(CancellationToken ct)
    {
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            IsAnimating = false;
            SetInitialFrame();
        });

        if (!IsReady())
            return;

        // A snapshot array, so later changes to the collection don't affect this run.
        var all = (Media ?? []).ToArray();
        if (all.Length == 0)
            return;

        var video = all.FirstOrDefault(m => m.IsVideo);
        if (video is not null)
        {
            await RunVideoAsync(video, ct);
            return;
        }

        var images = all.Where(m => m.IsImage).ToArray();
        if (images.Length > 0)
            await RunSlideshowAsync(images, ct);
    }

    /// <summary>
    /// Selects the video and hands playback to the service. The run then waits until its session is
    /// cancelled, and the service is stopped in the session's disposal.
    /// </summary>
    private async Task RunVideoAsync(GameMedium video, CancellationToken ct)
    {
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            SelectedMedia = video;
            IsAnimating = true;
            OnPropertyChanged(nameof(IsVideo));
            OnPropertyChanged(nameof(IsImage));
        });

        // Without a resolved service, the video stays selected with IsAnimating true and nothing
        // is played.
        if (_mediaPlaybackService is null)
            return;

        ct.ThrowIfCancellationRequested();
        await _mediaPlaybackService.PlayAsync(MediaVideo, video.Medium);

        try
        {
            await Task.Delay(Timeout.Infinite, ct);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // Runs after cancellation as well, so IsAnimating always drops when this run ends.
            await MainThread.InvokeOnMainThreadAsync(() => IsAnimating = false);
        }
    }

    /// <summary>
    /// Shows the first image at once, then advances every MediaAnimationSpeed milliseconds and
    /// wraps around. Example with 3 images: index 0, 1, 2, 0 and so on, until cancelled.
    /// </summary>
    private async Task RunSlideshowAsync(GameMedium[] images, CancellationToken ct)
    {
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            IsAnimating = true;
            SelectedMedia = images[0];
        });

        var index = 0;
        try
        {
            while (true)
            {
                ct.ThrowIfCancellationRequested();
                await Task.Delay(MediaAnimationSpeed, ct);
                index = (index + 1) % images.Length;
                var current = images[index];
                await MainThread.InvokeOnMainThreadAsync(() => SelectedMedia = current);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            await MainThread.InvokeOnMainThreadAsync(() => IsAnimating = false);
        }
    }

    /// <summary>
    /// Hover entry: shows the hover border and, when ready, starts playback after a 200 ms delay,
    /// which any newer hover start or hover end cancels.
    /// </summary>
    private async void HandleHoverAnimationStart()
    {
        if (AnimationMode != AnimationModeType.OnHover || IgnorePointer) return;

        CoreBorder.StrokeThickness = 1;

        if (!IsReady())
        {
            SetInitialFrame();
            return;
        }

        // A newer hover start cancels the previous delay, so only the latest one can start a
        // session.
        _hoverDelayCts?.Cancel();
        _hoverDelayCts = new CancellationTokenSource();
        var token = _hoverDelayCts.Token;

        try
        {
            await Task.Delay(200, token);
            if (token.IsCancellationRequested)
                return;

            await ReplaceSessionAsync(ct => RunHoverPlayAsync(ct));
        }
        catch (TaskCanceledException)
        {
        }
    }

    /// <summary>
    /// Same choice as RunAutoPlayAsync, video first and then slideshow, but without resetting the
    /// frame first.
    /// </summary>
    private async Task RunHoverPlayAsync(CancellationToken ct)
    {
        var all = (Media ?? []).ToArray();
        if (all.Length == 0) return;

        var video = all.FirstOrDefault(m => m.IsVideo);
        if (video is not null)
        {
            await RunVideoAsync(video, ct);
            return;
        }

        var images = all.Where(m => m.IsImage).ToArray();
        if (images.Length > 0)
            await RunSlideshowAsync(images, ct);
    }

    /// <summary>
    /// Removes the border, cancels any pending delay and stops playback back to the initial frame.
    /// </summary>
    private async void HandleHoverAnimationEnd()
    {
        if (AnimationMode != AnimationModeType.OnHover || IgnorePointer) return;

        CoreBorder.StrokeThickness = 0;
        _hoverDelayCts?.Cancel();
        await StopAllPlaybackAndResetAsync();
    }

    protected override async void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        // The service is looked up once, from the first handler that has a service provider, and
        // kept for later handlers.
        _mediaPlaybackService ??=
            Handler?.MauiContext?.Services.GetRequiredService<IMediaPlaybackService>();
        await SafeRefreshPlaybackAsync();
    }

    /// <summary>
    /// Playback is stopped while the old handler is still attached, before the base class switches
    /// handlers.
    /// </summary>
    protected override async void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        if (args.OldHandler is not null)
            await StopAllPlaybackAndResetAsync();

        base.OnHandlerChanging(args);
    }

    protected override async void OnParentSet()
    {
        base.OnParentSet();
        await SafeRefreshPlaybackAsync();
    }

    /// <summary>
    /// Focus hover only acts in OnHover mode; ForcedAutoPlay and the other modes ignore it.
    /// </summary>
    private void ApplyFocusHover(bool active)
    {
        if (AnimationMode == AnimationModeType.ForcedAutoPlay)
            return;

        if (AnimationMode != AnimationModeType.OnHover)
            return;

        if (active)
            HandleHoverAnimationStart();
        else
            HandleHoverAnimationEnd();
    }
}
