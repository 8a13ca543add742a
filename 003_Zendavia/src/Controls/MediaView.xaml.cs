/*
 * Shows a game's media in one control: a static image at rest, and when hovered, expanded,
 * auto-played or given new media, either a video from Videos played through an
 * IMediaPlaybackService or a looping slideshow over Media that advances once per second. Bindable
 * property callbacks and pointer events all funnel into Play, which picks a video first, then the
 * slideshow, and otherwise only stops the loading indicator. Stop undoes both paths and restores
 * StaticImage, and runs on pointer exit, on removal from the parent and on handler detach. The
 * playback service is resolved only in OnHandlerChanged, so Stop does nothing before that point
 * and Play cannot start a video.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Zendavia.Models;
using Zendavia.Resources;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MediaView : ContentView
{
    /// <summary>
    /// Only a change to true starts playback, forced past AutoPlay; a change back to false does not
    /// stop it.
    /// </summary>
    public static readonly BindableProperty ExpandingProperty =
        BindableProperty.Create(
            nameof(Expanding),
            typeof(bool),
            typeof(MediaView),
            false,
            BindingMode.OneWay,
            propertyChanged: OnExpandingChanged);

    /// <summary>
    /// Turning this on calls Play without force, so playback starts; turning it off does not stop
    /// anything already running.
    /// </summary>
    public static readonly BindableProperty AutoPlayProperty =
        BindableProperty.Create(
            nameof(AutoPlay),
            typeof(bool),
            typeof(MediaView),
            false,
            BindingMode.OneWay,
            propertyChanged: AutoPlayChanged
        );

    public static readonly BindableProperty HasStaticImageProperty = BindableProperty.Create
    (
        nameof(HasStaticImage),
        typeof(bool),
        typeof(MediaView),
        false
    );
    
    public static readonly BindableProperty PrimaryColorProperty = BindableProperty.Create
    (
        nameof(PrimaryColor),
        typeof(Color),
        typeof(MediaView),
        Colors.Transparent
    );

    /// <summary>
    /// Changes to this image update HasStaticImage, and then either show the image directly or,
    /// while Expanding, restart playback.
    /// </summary>
    public static readonly BindableProperty StaticImageProperty = BindableProperty.Create
    (
        nameof(StaticImage),
        typeof(string),
        typeof(MediaView),
        null,
        BindingMode.OneWay,
        propertyChanged: OnStaticImageChanged
    );

    public static readonly BindableProperty ActiveImageProperty = BindableProperty.Create
    (
        nameof(ActiveImage),
        typeof(string),
        typeof(MediaView)
    );

    /// <summary>
    /// Media and Videos share one callback, which fires when the collection instance is replaced;
    /// adding or removing items in the same collection does not call it.
    /// </summary>
    public static readonly BindableProperty MediaProperty = BindableProperty.Create
    (
        nameof(Media),
        typeof(ObservableCollection<GameMedium>),
        typeof(MediaView),
        propertyChanged: OnMediaListChanged
    );
    
    
    public static readonly BindableProperty VideosProperty = BindableProperty.Create
    (
        nameof(Videos),
        typeof(ObservableCollection<GameMedium>),
        typeof(MediaView),
        propertyChanged: OnMediaListChanged
    );

    public static readonly BindableProperty ActiveVideoProperty = BindableProperty.Create
    (
        nameof(ActiveVideo),
        typeof(string),
        typeof(MediaView),
        propertyChanged: OnActiveVideoChanged
    );

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create
        (
            nameof(Command),
            typeof(ICommand),
            typeof(MediaView)
        );

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create
        (
            nameof(CommandParameter),
            typeof(object),
            typeof(MediaView)
        );

    public static readonly BindableProperty PlayCommandParameterProperty =
        BindableProperty.Create
        (
            nameof(PlayCommandParameter),
            typeof(object),
            typeof(MediaView)
        );

    public static readonly BindableProperty TitleProperty = BindableProperty.Create
    (
        nameof(Title),
        typeof(string),
        typeof(MediaView)
    );
    
    public static readonly BindableProperty InfoProperty = BindableProperty.Create
    (
        nameof(Info),
        typeof(string),
        typeof(MediaView)
    );
    
    public static readonly BindableProperty IsPlayableProperty = BindableProperty.Create
    (
        nameof(IsPlayable),
        typeof(bool),
        typeof(MediaView),
        false
    );
    
    public static readonly BindableProperty ShowInfoPanelProperty = BindableProperty.Create
    (
        nameof(ShowInfoPanel),
        typeof(bool),
        typeof(MediaView),
        false
    );
    
    public static readonly BindableProperty DiscoverCommandProperty =
        BindableProperty.Create
        (
            nameof(DiscoverCommand),
            typeof(ICommand),
            typeof(MediaView)
        );
    
    public static readonly BindableProperty DiscoverCommandParameterProperty =
        BindableProperty.Create
        (
            nameof(DiscoverCommandParameter),
            typeof(object),
            typeof(MediaView)
        );    
    
    public static readonly BindableProperty PlayCommandProperty =
        BindableProperty.Create
        (
            nameof(PlayCommand),
            typeof(ICommand),
            typeof(MediaView)
        );
    
    /// <summary>
    /// Null means no mute preference: the change callback ignores it and ToggleMute does not write
    /// back. TwoWay lets a toggle made inside the control flow back to a bound source.
    /// </summary>
    public static readonly BindableProperty PreferredIsMutedProperty =
        BindableProperty.Create
        (
            nameof(PreferredIsMuted),
            typeof(bool?),
            typeof(MediaView),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnPreferredIsMutedChanged
        );

    public bool Expanding
    {
        get => (bool)GetValue(ExpandingProperty);
        set => SetValue(ExpandingProperty, value);
    }

    public bool AutoPlay
    {
        get => (bool)GetValue(AutoPlayProperty);
        set => SetValue(AutoPlayProperty, value);
    }
    
    public bool HasStaticImage
    {
        get => (bool)GetValue(HasStaticImageProperty);
        set => SetValue(HasStaticImageProperty, value);
    } 
    
    public Color PrimaryColor
    {
        get => (Color)GetValue(PrimaryColorProperty);
        set => SetValue(PrimaryColorProperty, value);
    }
    
    /// <summary>
    /// Derived from ActiveVideo rather than stored, so OnActiveVideoChanged raises its change
    /// notice by hand.
    /// </summary>
    public bool HasVideo => ActiveVideo != null;

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public object PlayCommandParameter
    {
        get => GetValue(PlayCommandParameterProperty);
        set => SetValue(PlayCommandParameterProperty, value);
    }
    
    public object DiscoverCommandParameter
    {
        get => GetValue(DiscoverCommandParameterProperty);
        set => SetValue(DiscoverCommandParameterProperty, value);
    }

    public string StaticImage
    {
        get => (string)GetValue(StaticImageProperty);
        set => SetValue(StaticImageProperty, value);
    }

    public string ActiveImage
    {
        get => (string)GetValue(ActiveImageProperty);
        set => SetValue(ActiveImageProperty, value);
    }

    public string ActiveVideo
    {
        get => (string)GetValue(ActiveVideoProperty);
        set => SetValue(ActiveVideoProperty, value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Info
    {
        get => (string)GetValue(InfoProperty);
        set => SetValue(InfoProperty, value);
    }

    public bool IsPlayable
    {
        get => (bool)GetValue(IsPlayableProperty);
        set => SetValue(IsPlayableProperty, value);
    }

    public bool ShowInfoPanel
    {
        get => (bool)GetValue(ShowInfoPanelProperty);
        set => SetValue(ShowInfoPanelProperty, value);
    }

    public ObservableCollection<GameMedium> Media
    {
        get => (ObservableCollection<GameMedium>)GetValue(MediaProperty);
        set => SetValue(MediaProperty, value);
    }
    
    public ObservableCollection<GameMedium> Videos
    {
        get => (ObservableCollection<GameMedium>)GetValue(VideosProperty);
        set => SetValue(VideosProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    public ICommand DiscoverCommand
    {
        get => (ICommand)GetValue(DiscoverCommandProperty);
        set => SetValue(DiscoverCommandProperty, value);
    }
    
    public ICommand PlayCommand
    {
        get => (ICommand)GetValue(PlayCommandProperty);
        set => SetValue(PlayCommandProperty, value);
    }
    
    public bool? PreferredIsMuted
    {
        get => (bool?)GetValue(PreferredIsMutedProperty);
        set => SetValue(PreferredIsMutedProperty, value);
    }

    private static void OnStaticImageChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not MediaView mediaView)
            return;

        // An empty string counts as no static image, the same as null.
        mediaView.HasStaticImage = !string.IsNullOrEmpty(mediaView.StaticImage);
        
        // When not expanding, the static image is shown as is; when expanding, playback is forced
        // so the expanded view keeps showing media.
        if (!mediaView.Expanding)
        {
            mediaView.ActiveImage = mediaView.StaticImage;
            return;
        }

        mediaView.Play(true);
    }

    private static void OnMediaListChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not MediaView mediaView)
            return;
        

        // Forced, so replacing either list restarts playback even when AutoPlay is off.
        mediaView.Play(true);
    }
    

    private static void OnActiveVideoChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not MediaView mediaView)
            return;

        mediaView.OnPropertyChanged(nameof(HasVideo));
    }

    /// <summary>
    /// Set while the slideshow runs; Play checks it so a repeated call does not restart from index
    /// 0, and clearing it ends the animation chain.
    /// </summary>
    private bool _isAnimating;
    private int _currentIndex;
    /// <summary>
    /// Cancels the pending 200 ms hover delay when the pointer leaves or re-enters before it
    /// elapses.
    /// </summary>
    private CancellationTokenSource? _hoverCts;
    /// <summary>
    /// Records whether the current hover actually started playback, so a short hover that never
    /// played does not call Stop.
    /// </summary>
    private bool _didPlay;
    
    private static void OnPreferredIsMutedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // A null preference is skipped so an unbound property leaves the player's mute state
        // unchanged.
        if (bindable is not MediaView view || newValue is not bool isMuted)
            return;

        view.MediaVideo.ShouldMute = isMuted;
    }

    private void ToggleMute()
    {
        // The player's own ShouldMute state is the source of the toggle, not PreferredIsMuted.
        var newValue = !MediaVideo.ShouldMute;
        MediaVideo.ShouldMute = newValue;

        // Update bindable only if it was bound
        if (PreferredIsMuted.HasValue)
            PreferredIsMuted = newValue;
    }

    /// <summary>
    /// Null until OnHandlerChanged resolves it from the handler's service provider.
    /// </summary>
    IMediaPlaybackService _mediaPlaybackService;
    
    public MediaView()
    {
        InitializeComponent();
        MuteVideoButton.Command = new Command(ToggleMute);
    }

    /// <summary>
    /// Videos win over Media, and both are skipped when neither AutoPlay nor forcePlay is set.
    /// </summary>
    private void Play(bool forcePlay = false)
    {
        if (!AutoPlay && !forcePlay)
            return;

        // A detached view returns here; OnHandlerChanged does not call Play, so a view attached
        // later waits for the next trigger.
        if (Parent == null || Handler == null)
            return;

        if (Videos?.Count > 0)
        {
            // Keeps a video already chosen from this list; otherwise picks the first one.
            if (ActiveVideo == null || !Videos.Any(v => v.Medium == ActiveVideo))
                ActiveVideo = Videos.First().Medium;
            
            // ActiveVideo is already set at this point, so HasVideo can be true even when no
            // playback starts.
            if (_mediaPlaybackService == null)
                return;
            
            // The returned task is not awaited, so Play returns before playback starts.
            _mediaPlaybackService.PlayAsync(MediaVideo, ActiveVideo); 
        }
        else if (Media?.Count > 0 && !_isAnimating)
        {
            PlaySlideshow();
        }
        else
        {
            // Neither list has items, so there is nothing to load and the spinner is stopped.
            if (MediaImageLoadingIndicator.IsRunning)
                MediaImageLoadingIndicator.IsRunning = false;
        }
    }

    /// <summary>
    /// Clears the video and the slideshow and restores StaticImage, but returns first while the
    /// playback service is unresolved.
    /// </summary>
    private void Stop()
    {
        if (_mediaPlaybackService == null)
            return;

        _mediaPlaybackService.StopAsync();
        
        _isAnimating = false;
        // The name must match the one passed to Commit in AnimateNextImage, or the pending step
        // would keep running.
        this.AbortAnimation("SlideshowStep");
        ActiveImage = StaticImage;
        ActiveVideo = null;
    }

    private void PlaySlideshow()
    {
        if (Media == null) 
            return;
        
        _isAnimating = true;
        // Every start begins at the first medium and shows it at once, without waiting a full
        // step.
        _currentIndex = 0;
        ActiveImage = Media[_currentIndex].Medium;
        AnimateNextImage();
    }

    private void AnimateNextImage()
    {
        // An emptied list falls back to the static image and ends the chain.
        if (Media == null || Media.Count == 0)
        {
            ActiveImage = StaticImage;
            return;
        }

        var animation = new Animation();

        // A 1000 ms animation with 16 ms ticks whose finished callback acts as a one-second timer;
        // each callback commits the next step, forming a chain until cancelled or stopped.
        animation.Commit(this, "SlideshowStep", 16, 1000, Easing.Linear, (d, isCanceled) =>
        {
            // The list may have been replaced or emptied, or Stop may have cleared _isAnimating,
            // during the second that passed.
            if (isCanceled || !_isAnimating || Media == null || Media.Count == 0)
                return;
            
            // Wraps around: with 3 items and index 2, (2 + 1) % 3 gives 0, back to the first
            // image.
            _currentIndex = (_currentIndex + 1) % Media.Count;
            ActiveImage = Media[_currentIndex].Medium;
            AnimateNextImage();
        });
    }

    private static void AutoPlayChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var view = (MediaView)bindable;
        // The cast throws if the property is set on any other type, unlike the pattern checks in
        // the other callbacks.
        view.Play();
    }

    private async void OnPointerEntered(object sender, PointerEventArgs e)
    {
        // Cancelling the previous token first means only the latest hover can reach Play.
        _hoverCts?.Cancel();
        _hoverCts = new CancellationTokenSource();
        _didPlay = false;

        try
        {
            // Playback starts only after the pointer stays 200 ms; leaving earlier cancels the
            // delay and lands in the catch below.
            await Task.Delay(200, _hoverCts.Token);
            Play(true);
            // Set only after Play ran, so OnPointerExited stops only hovers that got this far.
            _didPlay = true;
        }
        catch (TaskCanceledException)
        {
            // hover cancelled early - do nothing
        }
    }

    private void OnPointerExited(object sender, PointerEventArgs e)
    {
        // Cancels a pending delay so playback cannot start after the pointer has left.
        _hoverCts?.Cancel();

        if (_didPlay)
        {
            Stop();
        }
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();

        // Removal from the visual tree stops video and slideshow so neither keeps running for a
        // detached view.
        if (Parent == null)
        {
            Stop();
        }
    }

    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        base.OnHandlerChanging(args);

        // Stops only on detach, while the old handler is still in place, not when one handler
        // replaces another.
        if (args.OldHandler != null && args.NewHandler == null)
        {
            Stop();
        }
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        // The ??= keeps the first service resolved; a later handler change does not replace it,
        // and a null handler leaves the field null.
        _mediaPlaybackService ??=
            Handler?.MauiContext?.Services.GetRequiredService<IMediaPlaybackService>();
            
    }
    
    private static void OnExpandingChanged(BindableObject bindable, object oldVal, object newVal)
    {
        var self = (MediaView)bindable;

        // Only entering the expanded state forces playback; collapsing does not call Stop.
        if ((bool)newVal)
        {
            self.Play(true);
        }
    }

}
