namespace Zendavia.Controls.VideoPlayerNS;

/// <summary>
/// The player behind <see cref="VideoPlayerHandler"/>. On plain net10.0 there is no media engine
/// (Windows drew it with a MediaPlayerElement), so it keeps the playback state that the handler's
/// mappers and commands set: the source, mute, loop and whether it is playing.
/// </summary>
public class MauiVideoPlayer : IDisposable
{
    private readonly VideoPlayer _videoPlayer;
    private bool _disposed;

    public MauiVideoPlayer(VideoPlayer videoPlayer)
    {
        _videoPlayer = videoPlayer;
    }

    public string? CurrentSource { get; private set; }
    public bool IsMuted { get; private set; }
    public bool IsLooping { get; private set; }
    public bool ControlsEnabled { get; private set; }
    public Color? ActivityIndicatorColor { get; private set; }
    public bool IsPlaying { get; private set; }

    public void UpdateActivityIndicatorColor() => ActivityIndicatorColor = _videoPlayer.ActivityIndicatorColor;

    public void UpdateEnableControls() => ControlsEnabled = _videoPlayer.EnableControls;

    public void UpdateIsMuted() => IsMuted = _videoPlayer.IsMuted;

    public void UpdateLoop() => IsLooping = _videoPlayer.Loop;

    /// <summary>
    /// A new source stops the old one; AutoPlay starts the new one.
    /// </summary>
    public void UpdateSource()
    {
        CurrentSource = _videoPlayer.Source switch
        {
            UriVideoSource uriSource => uriSource.Uri,
            FileVideoSource fileSource => fileSource.File,
            _ => null
        };

        IsPlaying = CurrentSource is not null && _videoPlayer.AutoPlay;
    }

    public void Play()
    {
        if (_disposed || CurrentSource is null) return;
        IsPlaying = true;
    }

    public void Pause() => IsPlaying = false;

    public void Stop() => IsPlaying = false;

    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;
        IsPlaying = false;
    }
}
