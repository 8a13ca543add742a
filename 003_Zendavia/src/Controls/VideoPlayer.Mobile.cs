/*
 * A video view made of bindable playback settings and three commands. Play, Pause and Stop first
 * raise their C# event, then send a command of the same name to the handler. In XAML, Source
 * accepts a string through VideoSourceConverter. ActivityIndicatorColor follows the "Primary"
 * resource from construction on.
 */
using System.ComponentModel;
using Zendavia.Controls.VideoPlayerNS;

namespace Zendavia.Controls;

public class VideoPlayer : View, Interfaces.IMediaPlayerView
{
    public VideoPlayer()
    {
        // Binds to the "Primary" resource so the color follows that resource when it changes; the
        // Transparent default stays in effect if it cannot be found.
        SetDynamicResource(ActivityIndicatorColorProperty, "Primary");
    }

    public static readonly BindableProperty ActivityIndicatorColorProperty = BindableProperty.Create(
        nameof(ActivityIndicatorColor),
        typeof(Color),
        typeof(VideoPlayer),
        Colors.Transparent,
        BindingMode.OneWay,
        null,
        null
    );

    /// <summary>
    /// Off by default, so playback waits for Play.
    /// </summary>
    public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(
        nameof(AutoPlay),
        typeof(bool),
        typeof(VideoPlayer),
        false,
        BindingMode.OneWay,
        null,
        null
    );

    /// <summary>
    /// On by default.
    /// </summary>
    public static readonly BindableProperty EnableControlsProperty = BindableProperty.Create(
        nameof(EnableControls),
        typeof(bool),
        typeof(VideoPlayer),
        true,
        BindingMode.OneWay,
        null,
        null
    );

    /// <summary>
    /// TwoWay, so a change made on the control is written back to the bound source.
    /// </summary>
    public static readonly BindableProperty IsMutedProperty = BindableProperty.Create(
        nameof(IsMuted),
        typeof(bool),
        typeof(VideoPlayer),
        false,
        BindingMode.TwoWay,
        null,
        null
    );

    public static readonly BindableProperty LoopProperty = BindableProperty.Create(
        nameof(Loop),
        typeof(bool),
        typeof(VideoPlayer),
        false,
        BindingMode.OneWay,
        null,
        null
    );

    /// <summary>
    /// Null by default, meaning no video is set.
    /// </summary>
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        nameof(Source),
        typeof(VideoSource),
        typeof(VideoPlayer),
        null,
        BindingMode.OneWay,
        null,
        null
    );

    public Color ActivityIndicatorColor
    {
        get => (Color)GetValue(ActivityIndicatorColorProperty);
        set => SetValue(ActivityIndicatorColorProperty, value);
    }

    public bool AutoPlay
    {
        get => (bool)GetValue(AutoPlayProperty);
        set => SetValue(AutoPlayProperty, value);
    }
    
    public bool EnableControls
    {
        get => (bool)GetValue(EnableControlsProperty);
        set => SetValue(EnableControlsProperty, value);
    }

    public bool IsMuted
    {
        get => (bool)GetValue(IsMutedProperty);
        set => SetValue(IsMutedProperty, value);
    }

    public bool Loop
    {
        get => (bool)GetValue(LoopProperty);
        set => SetValue(LoopProperty, value);
    }

    /// <summary>
    /// Lets XAML give Source as a string, converted to a VideoSource.
    /// </summary>
    [TypeConverter(typeof(VideoSourceConverter))]
    public VideoSource? Source
    {
        get => (VideoSource?)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    /// <summary>
    /// Raised by Play before the handler receives its command; the same holds for the two events
    /// below.
    /// </summary>
    public event EventHandler? PlayRequested;
    public event EventHandler? PauseRequested;
    public event EventHandler? StopRequested;


    public void Play()
    {
        PlayRequested?.Invoke(this, EventArgs.Empty);

        // The event name doubles as the handler command name; with no handler attached nothing is
        // sent, but subscribers have already been told.
        Handler?.Invoke(nameof(PlayRequested));
    }

    public void Pause()
    {
        PauseRequested?.Invoke(this, EventArgs.Empty);

        // Same order as Play: the event first, then the "PauseRequested" command if a handler
        // exists.
        Handler?.Invoke(nameof(PauseRequested));
    }

    public void Stop()
    {
        StopRequested?.Invoke(this, EventArgs.Empty);

        // Same order as Play: the event first, then the "StopRequested" command if a handler
        // exists.
        Handler?.Invoke(nameof(StopRequested));
    }
}
