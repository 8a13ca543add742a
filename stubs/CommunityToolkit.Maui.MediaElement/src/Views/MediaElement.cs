// Stand-in for CommunityToolkit.Maui.Views.MediaElement (the package is not served here).
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views;

/// <summary>
/// Plays a video or sound source. Decoding and output are the platform's work; the headless host
/// has no player, so this element keeps the playing state (opened, playing, paused, stopped, muted,
/// looping) and raises the same events in the same order, without producing picture or sound.
/// </summary>
public class MediaElement : View
{
	public static readonly BindableProperty SourceProperty = BindableProperty.Create(
		nameof(Source), typeof(MediaSource), typeof(MediaElement), null,
		propertyChanged: (b, _, n) => ((MediaElement)b).OnSourceChanged((MediaSource?)n));

	public static readonly BindableProperty AspectProperty = BindableProperty.Create(
		nameof(Aspect), typeof(Aspect), typeof(MediaElement), Aspect.AspectFit);

	public static readonly BindableProperty ShouldAutoPlayProperty = BindableProperty.Create(
		nameof(ShouldAutoPlay), typeof(bool), typeof(MediaElement), false);

	public static readonly BindableProperty ShouldLoopPlaybackProperty = BindableProperty.Create(
		nameof(ShouldLoopPlayback), typeof(bool), typeof(MediaElement), false);

	public static readonly BindableProperty ShouldMuteProperty = BindableProperty.Create(
		nameof(ShouldMute), typeof(bool), typeof(MediaElement), false, BindingMode.TwoWay);

	public static readonly BindableProperty ShouldShowPlaybackControlsProperty = BindableProperty.Create(
		nameof(ShouldShowPlaybackControls), typeof(bool), typeof(MediaElement), true);

	public static readonly BindableProperty CurrentStateProperty = BindableProperty.Create(
		nameof(CurrentState), typeof(MediaElementState), typeof(MediaElement), MediaElementState.None,
		propertyChanged: (b, o, n) => ((MediaElement)b).StateChanged?.Invoke(b, new MediaStateChangedEventArgs((MediaElementState)n)));

	public event EventHandler? MediaOpened;
	// Nothing is decoded here, so a source never plays to its end and this is never raised.
#pragma warning disable CS0067
	public event EventHandler? MediaEnded;
#pragma warning restore CS0067
	public event EventHandler<MediaFailedEventArgs>? MediaFailed;
	public event EventHandler<MediaStateChangedEventArgs>? StateChanged;

	public MediaSource? Source
	{
		get => (MediaSource?)GetValue(SourceProperty);
		set => SetValue(SourceProperty, value);
	}

	public Aspect Aspect
	{
		get => (Aspect)GetValue(AspectProperty);
		set => SetValue(AspectProperty, value);
	}

	public bool ShouldAutoPlay
	{
		get => (bool)GetValue(ShouldAutoPlayProperty);
		set => SetValue(ShouldAutoPlayProperty, value);
	}

	public bool ShouldLoopPlayback
	{
		get => (bool)GetValue(ShouldLoopPlaybackProperty);
		set => SetValue(ShouldLoopPlaybackProperty, value);
	}

	public bool ShouldMute
	{
		get => (bool)GetValue(ShouldMuteProperty);
		set => SetValue(ShouldMuteProperty, value);
	}

	public bool ShouldShowPlaybackControls
	{
		get => (bool)GetValue(ShouldShowPlaybackControlsProperty);
		set => SetValue(ShouldShowPlaybackControlsProperty, value);
	}

	public MediaElementState CurrentState
	{
		get => (MediaElementState)GetValue(CurrentStateProperty);
		private set => SetValue(CurrentStateProperty, value);
	}

	public void Play()
	{
		if (Source is not null && CurrentState is not MediaElementState.Failed)
			CurrentState = MediaElementState.Playing;
	}

	public void Stop()
	{
		if (CurrentState is MediaElementState.Playing or MediaElementState.Paused)
			CurrentState = MediaElementState.Stopped;
	}

	void OnSourceChanged(MediaSource? source)
	{
		if (source is null)
		{
			CurrentState = MediaElementState.None;
			return;
		}

		CurrentState = MediaElementState.Opening;
		if (!source.Uri.IsAbsoluteUri || (source.Uri.IsFile && !File.Exists(source.Uri.LocalPath)))
		{
			CurrentState = MediaElementState.Failed;
			MediaFailed?.Invoke(this, new MediaFailedEventArgs($"Cannot open media source '{source}'."));
			return;
		}

		CurrentState = MediaElementState.Stopped;
		MediaOpened?.Invoke(this, EventArgs.Empty);
		if (ShouldAutoPlay)
			Play();
	}
}
