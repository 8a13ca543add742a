/*
 * A control derived from SplitFocusContentButton that shows a game's media preview. It passes the
 * bound Media collection to a preview view model and binds a media host, a background image and a
 * mute button to that view model and to its own properties; a subclass supplies these three parts
 * through RegisterParts. In Auto mode, each change of the inherited overlay visibility starts or
 * stops playback, choosing a behavior from the input source that showed the overlay. A ServiceCall
 * behavior can wait for HoverDelayMs, and a cancellation token plus a version counter stop a wait
 * that a later visibility change has replaced. Mute state comes from SharedIsMuted when it is
 * non-null, otherwise from the view model's own flag.
 */
using CommunityToolkit.Mvvm.Input;

using Zendavia.Controls.GameMediaPreviewNS;
using Zendavia.Controls.VideoPlayerNS;
using Zendavia.Models;
using Zendavia.ViewModels.Kollections;

using LormeDor.Focus;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Zendavia.Controls;

public class GameMediaCore : SplitFocusContentButton, IFocusView, IFocusCommand
{
    private Microsoft.Maui.Controls.ContentView? _mediaView;
    private Microsoft.Maui.Controls.Image? _backgroundImage;
    private Microsoft.Maui.Controls.View? _muteButton;

    /// <summary>
    /// Token source for the pending delayed ServiceCall; it is created for each delayed show, and
    /// CancelHoverDelay cancels, disposes and clears it.
    /// </summary>
    private CancellationTokenSource? _hoverDelayCts;
    /// <summary>
    /// Incremented on every overlay visibility change in Auto mode; a delayed callback compares the
    /// value it captured with this one, so an outdated wait is ignored even if its cancellation
    /// arrived too late.
    /// </summary>
    private int _hoverDelayVersion;

    /// <summary>
    /// Holds the player view, playing state, mute flag and mute-button visibility that the
    /// registered parts bind to.
    /// </summary>
    protected GameMediaPreviewViewModel MediaVm { get; }

    protected GameMediaCore()
    {
        MediaVm = new GameMediaPreviewViewModel();
    }

    #region Additional properties

    /// <summary>
    /// Only assigning a new collection calls OnMediaChanged; this control does not subscribe to
    /// item changes itself.
    /// </summary>
    public static readonly Microsoft.Maui.Controls.BindableProperty MediaProperty =
        BindableProperty.Create(
            nameof(Media),
            typeof(ObservableCollection<GameMedium>),
            typeof(GameMediaCore),
            null,
            propertyChanged: (b, o, n) => ((GameMediaCore)b).OnMediaChanged(o, n));

    public ObservableCollection<GameMedium>? Media
    {
        get => (ObservableCollection<GameMedium>?)GetValue(MediaProperty);
        set => SetValue(MediaProperty, value);
    }

    public static readonly Microsoft.Maui.Controls.BindableProperty StaticBackgroundProperty =
        BindableProperty.Create(
            nameof(StaticBackground),
            typeof(string),
            typeof(GameMediaCore));

    public string? StaticBackground
    {
        get => (string?)GetValue(StaticBackgroundProperty);
        set => SetValue(StaticBackgroundProperty, value);
    }

    public static readonly Microsoft.Maui.Controls.BindableProperty ModeProperty =
        BindableProperty.Create(
            nameof(Mode),
            typeof(MediaPreviewMode),
            typeof(GameMediaCore),
            defaultValue: MediaPreviewMode.Auto);

    public MediaPreviewMode Mode
    {
        get => (MediaPreviewMode)GetValue(ModeProperty);
        set => SetValue(ModeProperty, value);
    }

    /// <summary>
    /// When non-null, this value is the mute source, bound two-way to the mute button and copied
    /// into MediaVm; null binds the button to MediaVm.IsMuted instead. Every change rebinds the
    /// button.
    /// </summary>
    public static readonly Microsoft.Maui.Controls.BindableProperty SharedIsMutedProperty =
        BindableProperty.Create(
            nameof(SharedIsMuted),
            typeof(bool?),
            typeof(GameMediaCore),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (b, _, n) =>
            {
                var view = (GameMediaCore)b;
                view.UpdateMuteBinding();

                // Setting this to null leaves MediaVm.IsMuted at its last value.
                if (n is bool muted)
                    view.MediaVm.IsMuted = muted;
            });

    public bool? SharedIsMuted
    {
        get => (bool?)GetValue(SharedIsMutedProperty);
        set => SetValue(SharedIsMutedProperty, value);
    }

    /// <summary>
    /// Delay in milliseconds passed to StartMediaPlayback when Playback behavior starts; default
    /// 400.
    /// </summary>
    public static readonly Microsoft.Maui.Controls.BindableProperty PlaybackDelayMsProperty =
        BindableProperty.Create(
            nameof(PlaybackDelayMs),
            typeof(int),
            typeof(GameMediaCore),
            defaultValue: 400);

    public int PlaybackDelayMs
    {
        get => (int)GetValue(PlaybackDelayMsProperty);
        set => SetValue(PlaybackDelayMsProperty, value);
    }

    public static readonly Microsoft.Maui.Controls.BindableProperty PointerVisibleBehaviorProperty =
        BindableProperty.Create(
            nameof(PointerVisibleBehavior),
            typeof(OverlayVisibleBehavior),
            typeof(GameMediaCore),
            defaultValue: OverlayVisibleBehavior.Playback);

    public OverlayVisibleBehavior PointerVisibleBehavior
    {
        get => (OverlayVisibleBehavior)GetValue(PointerVisibleBehaviorProperty);
        set => SetValue(PointerVisibleBehaviorProperty, value);
    }

    public static readonly BindableProperty HoverVisibleBehaviorProperty =
        BindableProperty.Create(
            nameof(HoverVisibleBehavior),
            typeof(OverlayVisibleBehavior),
            typeof(GameMediaCore),
            defaultValue: OverlayVisibleBehavior.Playback);

    public OverlayVisibleBehavior HoverVisibleBehavior
    {
        get => (OverlayVisibleBehavior)GetValue(HoverVisibleBehaviorProperty);
        set => SetValue(HoverVisibleBehaviorProperty, value);
    }

    public static readonly BindableProperty BothVisibleBehaviorProperty =
        BindableProperty.Create(
            nameof(BothVisibleBehavior),
            typeof(OverlayVisibleBehavior),
            typeof(GameMediaCore),
            defaultValue: OverlayVisibleBehavior.Playback);

    public OverlayVisibleBehavior BothVisibleBehavior
    {
        get => (OverlayVisibleBehavior)GetValue(BothVisibleBehaviorProperty);
        set => SetValue(BothVisibleBehaviorProperty, value);
    }

    /// <summary>
    /// Wait before a ServiceCall behavior runs after the overlay shows; zero or a negative value
    /// runs it at once.
    /// </summary>
    public static readonly Microsoft.Maui.Controls.BindableProperty HoverDelayMsProperty =
        BindableProperty.Create(
            nameof(HoverDelayMs),
            typeof(int),
            typeof(GameMediaCore),
            defaultValue: 2000);

    public int HoverDelayMs
    {
        get => (int)GetValue(HoverDelayMsProperty);
        set => SetValue(HoverDelayMsProperty, value);
    }

    /// <summary>
    /// Turning this off stops playback, and while it is false the Playback behavior starts nothing.
    /// </summary>
    public static readonly BindableProperty IsPreviewEnabledProperty =
        BindableProperty.Create(
            nameof(IsPreviewEnabled),
            typeof(bool),
            typeof(GameMediaCore),
            defaultValue: false,
            propertyChanged: (b, o, n) => ((GameMediaCore)b).OnIsPreviewEnabledChanged((bool)o, (bool)n));

    public bool IsPreviewEnabled
    {
        get => (bool)GetValue(IsPreviewEnabledProperty);
        set => SetValue(IsPreviewEnabledProperty, value);
    }

    #endregion

    #region Binding registration

    /// <summary>
    /// All three parts are required, and the bindings are wired as soon as they are stored.
    /// </summary>
    protected void RegisterParts(
        Microsoft.Maui.Controls.ContentView mediaView,
        Microsoft.Maui.Controls.Image backgroundImage,
        Microsoft.Maui.Controls.View muteButton)
    {
        _mediaView = mediaView ?? throw new ArgumentNullException(nameof(mediaView));
        _backgroundImage = backgroundImage ?? throw new ArgumentNullException(nameof(backgroundImage));
        _muteButton = muteButton ?? throw new ArgumentNullException(nameof(muteButton));
        
        WireBindings();
    }

    private void WireBindings()
    {
        if (_mediaView is null ||
            _backgroundImage is null ||
            _muteButton is null)
            return;

        _backgroundImage.SetBinding(
            Microsoft.Maui.Controls.Image.SourceProperty,
            new Microsoft.Maui.Controls.Binding(
                nameof(StaticBackground),
                source: this));

        _mediaView.SetBinding(
            Microsoft.Maui.Controls.ContentView.ContentProperty,
            new Microsoft.Maui.Controls.Binding(
                nameof(MediaVm.MediaPlayerView),
                source: MediaVm));

        // The media host is visible only while MediaVm reports that it is playing.
        _mediaView.SetBinding(
            Microsoft.Maui.Controls.VisualElement.IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(
                nameof(MediaVm.IsPlaying),
                source: MediaVm));

        _muteButton.SetBinding(
            Microsoft.Maui.Controls.VisualElement.IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(
                nameof(MediaVm.ShowMuteButton),
                source: MediaVm));

        UpdateMuteBinding();
    }


    private void UpdateMuteBinding()
    {
        if (_muteButton is null)
            return;

        // The old binding is removed first, so switching between shared and local mute leaves only
        // one source bound.
        _muteButton.RemoveBinding(MuteButton.IsMutedProperty);

        // This runs on every SharedIsMuted change, so a change from true to false also rebinds to
        // the same source.
        if (SharedIsMuted is not null)
        {
            _muteButton.SetBinding(
                MuteButton.IsMutedProperty,
                new Microsoft.Maui.Controls.Binding(
                    nameof(SharedIsMuted),
                    BindingMode.TwoWay,
                    source: this));
        }
        else
        {
            _muteButton.SetBinding(
                MuteButton.IsMutedProperty,
                new Microsoft.Maui.Controls.Binding(
                    nameof(MediaVm.IsMuted),
                    BindingMode.TwoWay,
                    source: MediaVm));
        }
    }

    #endregion

    #region Overlay / Playback logic

    protected override void OnIsOverlayVisibleChanged(bool oldValue, bool newValue)
    {
        base.OnIsOverlayVisibleChanged(oldValue, newValue);
        // Outside Auto mode, overlay changes have no playback effect here.
        if (Mode != MediaPreviewMode.Auto)
            return;

        // Any pending delayed ServiceCall is cancelled and invalidated before the new state is
        // handled.
        CancelHoverDelay();
        _hoverDelayVersion++;

        if (!newValue)
        {
            // Hiding stops playback here and then calls OnOverlayHidden with Playback, whose base
            // version stops it again; the call is there so overrides get the hook.
            MediaVm.StopMediaPlayback(true);
            OnOverlayHidden(OverlayInputSource.None, OverlayVisibleBehavior.Playback);
            return;
        }

        var src = GetActiveOverlaySource();
        // Any other source maps to None, which OnOverlayShown ignores.
        var behavior = src switch
        {
            OverlayInputSource.Pointer => PointerVisibleBehavior,
            OverlayInputSource.Hover => HoverVisibleBehavior,
            OverlayInputSource.Both => BothVisibleBehavior,
            _ => OverlayVisibleBehavior.None
        };

        // Example: a Hover source whose HoverVisibleBehavior is ServiceCall, with HoverDelayMs
        // 2000, waits 2 s; a Playback behavior, or a delay of 0, runs immediately.
        if (behavior != OverlayVisibleBehavior.ServiceCall
            || HoverDelayMs <= 0)
        {
            OnOverlayShown(src, behavior);
            return;
        }

        // The captured version and token belong to this call only; a later change cancels the
        // token and increments the version.
        int myVersion = _hoverDelayVersion;
        var cts = _hoverDelayCts = new CancellationTokenSource();
        var token = cts.Token;

        // The wait runs in an async lambda on the main thread, so IsOverlayVisible and the version
        // counter are read there after the delay.
        MainThread.InvokeOnMainThreadAsync(async () =>
        {
            try
            {
                await Task.Delay(HoverDelayMs, token);

                // Both checks are repeated after the wait because the overlay may have changed
                // during it.
                if (token.IsCancellationRequested || myVersion != _hoverDelayVersion)
                    return;

                if (!IsOverlayVisible)
                    return;

                OnOverlayShown(src, behavior);
            }
            catch (TaskCanceledException)
            {
            }
        });
    }

    /// <summary>
    /// Base behavior runs the ServiceCall hook, or starts playback only while preview is enabled;
    /// the shared mute value is applied first so the player starts with it. Other behaviors do
    /// nothing.
    /// </summary>
    protected virtual void OnOverlayShown(
        OverlayInputSource src,
        OverlayVisibleBehavior behavior)
    {
        switch (behavior)
        {
            case OverlayVisibleBehavior.ServiceCall:
                OnPointerOverlayServiceCall();
                break;

            case OverlayVisibleBehavior.Playback when IsPreviewEnabled:
                ApplySharedMuteState();
                MediaVm.StartMediaPlayback(PlaybackDelayMs);
                break;
        }
    }

    protected virtual void OnOverlayHidden(
        OverlayInputSource src,
        OverlayVisibleBehavior behavior)
    {
        if (behavior == OverlayVisibleBehavior.Playback)
            MediaVm.StopMediaPlayback(true);
    }

    /// <summary>
    /// Empty hook that subclasses override to act on a ServiceCall behavior.
    /// </summary>
    protected virtual void OnPointerOverlayServiceCall()
    {
    }

    private void ApplySharedMuteState()
    {
        if (SharedIsMuted is bool muted)
            MediaVm.IsMuted = muted;
    }

    private void OnMediaChanged(object? oldValue, object? newValue)
    {
        if (newValue is IEnumerable<GameMedium> col)
        {
            MediaVm.SetMedia(col);
            return;
        }

        // A null value, or one that is not a GameMedium sequence, clears the view model's media.
        MediaVm.SetMedia(Array.Empty<GameMedium>());
    }

    protected virtual void OnIsPreviewEnabledChanged(bool oldValue, bool newValue)
    {
        if (!newValue)
            MediaVm.StopMediaPlayback(true);
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Only this view model type is checked, and its IsPreviewEnabled is copied once; later
        // changes on the view model are not followed.
        if (BindingContext is DetailedKollectionGameViewModel vm)
            IsPreviewEnabled = vm.IsPreviewEnabled;
    }

    private void CancelHoverDelay()
    {
        // An exception from Cancel is swallowed, so disposal and the reset to null still happen.
        try { _hoverDelayCts?.Cancel(); }
        catch { }

        _hoverDelayCts?.Dispose();
        _hoverDelayCts = null;
    }

    #endregion

    #region Icon mute button

    /// <summary>
    /// Each read builds a new RelayCommand; it can execute only while MediaVm shows the mute
    /// button.
    /// </summary>
    public ICommand ViewCommand => new RelayCommand(
        ToggleMute,
        () => MediaVm.ShowMuteButton);

    private void ToggleMute()
    {
        // Toggles whichever source the button is bound to; changing SharedIsMuted also copies the
        // new value into MediaVm through its property-changed callback.
        if (SharedIsMuted is bool muted)
            SharedIsMuted = !muted;
        else
            MediaVm.IsMuted = !MediaVm.IsMuted;
    }

    /// <summary>
    /// The command takes no parameter, so this is always null.
    /// </summary>
    public object ViewParameter => null;

    #endregion
}
