using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml.Controls;
using Windows.Media.Core;
using Windows.Media.Playback;
using Grid = Microsoft.UI.Xaml.Controls.Grid;
using SolidColorBrush = Microsoft.UI.Xaml.Media.SolidColorBrush;

namespace Zendavia.Controls.VideoPlayerNS;

/// <summary>
/// The platform view behind <see cref="VideoPlayerHandler"/>: WinUI's MediaPlayerElement playing the
/// <see cref="VideoPlayer"/>'s source, with a progress ring in its activity indicator colour over it
/// while the source opens or buffers.
/// </summary>
public class MauiVideoPlayer : Grid, IDisposable
{
    private readonly VideoPlayer _videoPlayer;
    private readonly MediaPlayerElement _mediaPlayerElement = new();
    private readonly ProgressRing _progressRing = new() { IsActive = false };
    private bool _disposed;

    public MauiVideoPlayer(VideoPlayer videoPlayer)
    {
        _videoPlayer = videoPlayer;
        _mediaPlayerElement.SetMediaPlayer(new MediaPlayer());
        Player.PlaybackSession.PlaybackStateChanged += OnPlaybackStateChanged;
        Children.Add(_mediaPlayerElement);
        Children.Add(_progressRing);
    }

    private MediaPlayer Player => _mediaPlayerElement.MediaPlayer;

    public void UpdateActivityIndicatorColor()
        => _progressRing.Foreground = new SolidColorBrush(_videoPlayer.ActivityIndicatorColor.ToWindowsColor());

    public void UpdateEnableControls() => _mediaPlayerElement.AreTransportControlsEnabled = _videoPlayer.EnableControls;

    public void UpdateIsMuted() => Player.IsMuted = _videoPlayer.IsMuted;

    public void UpdateLoop() => Player.IsLoopingEnabled = _videoPlayer.Loop;

    /// <summary>
    /// A new source replaces the old one; AutoPlay starts the new one once it opens.
    /// </summary>
    public void UpdateSource()
    {
        var address = _videoPlayer.Source switch
        {
            UriVideoSource uriSource => uriSource.Uri,
            FileVideoSource { File: { } file } => Path.GetFullPath(file),
            _ => null
        };

        var previous = Player.Source;
        Player.AutoPlay = _videoPlayer.AutoPlay;
        Player.Source = address is null ? null : MediaSource.CreateFromUri(new Uri(address));
        previous?.Dispose();
    }

    public void Play()
    {
        if (_disposed) return;
        Player.Play();
    }

    public void Pause() => Player.Pause();

    /// <summary>
    /// Pauses and rewinds to the start.
    /// </summary>
    public void Stop()
    {
        Player.Pause();
        Player.PlaybackSession.Position = TimeSpan.Zero;
    }

    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;
        Player.PlaybackSession.PlaybackStateChanged -= OnPlaybackStateChanged;
        Player.Source?.Dispose();
        Player.Dispose();
    }

    // The session reports from the player's thread; the ring is changed on the view's.
    private void OnPlaybackStateChanged(MediaPlaybackSession session, object args)
        => DispatcherQueue.TryEnqueue(() => _progressRing.IsActive = session.PlaybackState is MediaPlaybackState.Opening or MediaPlaybackState.Buffering);
}
