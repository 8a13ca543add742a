/*
 * Chooses and drives the media preview for a game: the first video with a non-blank source wins,
 * else every non-blank image feeds a slideshow, else an empty placeholder view is shown. SetMedia
 * tears down the unused mode before setting up the chosen one. Teardown stops playback, removes
 * the bindings that tie the old view to this model, and restores the placeholder. Start and stop
 * act only when the hosted view implements IMediaPlayerView. A pending delayed start is dropped by
 * any later delayed start or by any stop. The video player's source and mute state follow this
 * model's properties through bindings.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Controls.Interfaces;
using Zendavia.Models;
using Microsoft.Maui.Controls;
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Controls.GameMediaPreviewNS;

public partial class GameMediaPreviewViewModel : ObservableObject
{
    /// <summary>
    /// The view the control hosts. It starts as _defaultView and is replaced by a VideoPlayer or an
    /// ImageSlideshow.
    /// </summary>
    [ObservableProperty]
    private View mediaPlayerView;

    [ObservableProperty]
    private string? videoSource;

    [ObservableProperty]
    private List<string> slideshowImageSources = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowMuteButton))]
    private bool isPlaying;

    /// <summary>
    /// Starts muted. StopMediaPlayback sets it back to true unless told not to, and a VideoPlayer
    /// follows it through its binding.
    /// </summary>
    [ObservableProperty]
    private bool isMuted = true;

    [ObservableProperty]
    private bool isSlideshowMode;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowMuteButton))]
    private bool isVideoMode;

    /// <summary>
    /// Each delayed start cancels the previous source and creates a new one, so only the most
    /// recent pending start can still begin playback.
    /// </summary>
    private CancellationTokenSource? _mediaPlaybackDelayCts;

    /// <summary>
    /// Placeholder kept for the model's lifetime and put back whenever a player is torn down.
    /// </summary>
    private readonly View _defaultView = new ContentView();

    public GameMediaPreviewViewModel()
    {
        MediaPlayerView = _defaultView;
    }

    public bool ShowMuteButton => IsPlaying && IsVideoMode;

    public void SetMedia(IEnumerable<GameMedium> media)
    {
        // Video takes precedence, so media holding both a video and images show only the video.
        if (TryGetVideoSource(media, out string? videoSource))
        {
            TearDownSlideshowPlayback();
            SetUpVideoPlayback(videoSource);
        }
        else if (TryGetImageSources(media, out List<string>? imageSources))
        {
            TearDownVideoPlayback();
            SetUpSlideshowPlayback(imageSources);
        }
        else
        {
            TearDownSlideshowPlayback();
            TearDownVideoPlayback();
        }
    }

    /// <summary>
    /// When delayMs is 0 or less, playback starts at once. Otherwise the start is deferred and can
    /// be dropped by a stop or another delayed start.
    /// </summary>
    public void StartMediaPlayback(int delayMs = 0)
    {
        if (IsPlaying || MediaPlayerView is not IMediaPlayerView playerView)
        {
            return;
        }

        if (delayMs <= 0)
        {
            IsPlaying = true;
            playerView.Play();
            return;
        }

        _mediaPlaybackDelayCts?.Cancel();
        _mediaPlaybackDelayCts = new CancellationTokenSource();
        StartDelayedMediaPlayback(delayMs, _mediaPlaybackDelayCts.Token);
    }

    private async void StartDelayedMediaPlayback(int delayMs, CancellationToken token)
    {
        try
        {
            // The delay itself ignores the token, so a cancelled start still waits out its delay.
            // The token and state are checked only after the wait, because either may have changed
            // meanwhile.
            await Task.Delay(delayMs, CancellationToken.None);

            if (IsPlaying || token.IsCancellationRequested || MediaPlayerView is not IMediaPlayerView playerView)
            {
                return;
            }

            IsPlaying = true;
            playerView.Play();
        }
        catch (Exception)
        {
            // Do nothing
        }
    }

    public void StopMediaPlayback(bool resetMute = true)
    {
        // Cancelling comes first, so a stop drops a pending delayed start even when nothing is
        // playing yet.
        _mediaPlaybackDelayCts?.Cancel();

        if (!IsPlaying || MediaPlayerView is not IMediaPlayerView playerView)
        {
            return;
        }

        IsPlaying = false;

        if (resetMute)
        {
            IsMuted = true;
        }

        playerView.Stop();
    }

    private void SetUpVideoPlayback(string videoSource)
    {
        VideoSource = videoSource;

        // An existing player is reused; it picks up the new source through its VideoSource
        // binding.
        if (MediaPlayerView is VideoPlayer)
        {
            return;
        }

        VideoPlayer videoPlayer = new()
        {
            EnableControls = false,
            BackgroundColor = Color.FromRgba(0, 0, 0, 200),
            IsMuted = IsMuted
        };

        videoPlayer.SetBinding(VideoPlayer.SourceProperty, new Binding(nameof(VideoSource), source: this));
        videoPlayer.SetBinding(VideoPlayer.IsMutedProperty, new Binding(nameof(IsMuted), source: this));

        // The view swap is queued to the main thread, so MediaPlayerView and IsVideoMode change
        // only when the queued action runs.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            MediaPlayerView = videoPlayer;
            IsVideoMode = true;
        });
    }

    private void TearDownVideoPlayback()
    {
        if (MediaPlayerView is VideoPlayer previousVideoPlayer)
        {
            StopMediaPlayback();
            previousVideoPlayer.RemoveBinding(VideoPlayer.SourceProperty);
            previousVideoPlayer.RemoveBinding(VideoPlayer.IsMutedProperty);
            MediaPlayerView = _defaultView;
        }

        IsVideoMode = false;
        VideoSource = null;
    }

    private void SetUpSlideshowPlayback(List<string> imageSources)
    {
        // The list is assigned before the type check so that an existing slideshow receives it
        // through its binding.
        SlideshowImageSources = imageSources;

        if (MediaPlayerView is ImageSlideshow)
        {
            return;
        }

        ImageSlideshow slideshow = new ImageSlideshow();
        slideshow.SetBinding(ImageSlideshow.SourcesProperty, new Binding(nameof(SlideshowImageSources), source: this));

        MediaPlayerView = slideshow;
        IsSlideshowMode = true;
    }

    private void TearDownSlideshowPlayback()
    {
        if (MediaPlayerView is ImageSlideshow previousSlideshow)
        {
            StopMediaPlayback();
            previousSlideshow.RemoveBinding(ImageSlideshow.SourcesProperty);
            MediaPlayerView = _defaultView;
        }

        IsSlideshowMode = false;
        SlideshowImageSources = [];
    }

    private static bool TryGetVideoSource(
        IEnumerable<GameMedium> media,
        [NotNullWhen(true)] out string? videoSource)
    {
        videoSource = null;
        // Only the first video counts. For [video with blank Medium, video "a.mp4"] this returns
        // false, and SetMedia falls through to images.
        GameMedium? firstVideo = media.FirstOrDefault(medium => medium.IsVideo);

        if (firstVideo is null)
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(firstVideo.Medium))
        {
            return false;
        }

        videoSource = firstVideo.Medium;

        return true;
    }

    private static bool TryGetImageSources(
        IEnumerable<GameMedium> media,
        [NotNullWhen(true)] out List<string>? imageSources)
    {
        imageSources = null;

        // Blank entries are filtered out first, so Cast<string> yields non-null strings. The query
        // is lazy and runs once for Any and again for the copy.
        IEnumerable<string> images = media
            .Where(medium => medium.IsImage && !string.IsNullOrWhiteSpace(medium.Medium))
            .Select(medium => medium.Medium)
            .Cast<string>();

        if (!images.Any())
        {
            return false;
        }

        imageSources = [.. images];
        return true;
    }
}
