// Stands in for WinUI's MediaPlayerElement and ProgressRing (Microsoft.UI.Xaml.Controls) and the
// WinRT player behind them (Windows.Media.Core.MediaSource, Windows.Media.Playback.MediaPlayer).
// There is no media engine: a source opens at once, and the player keeps its playback state
// (opening, paused, playing, position, mute, loop) without producing picture or sound.
using global::Windows.Foundation;

namespace Windows.Media.Core
{
	public sealed class MediaSource : IDisposable
	{
		private MediaSource(Uri uri) { Uri = uri; }
		public Uri Uri { get; }
		public static MediaSource CreateFromUri(Uri uri) => new(uri);
		public void Dispose() { }
	}
}

namespace Windows.Media.Playback
{
	using global::Windows.Media.Core;

	public enum MediaPlaybackState { None = 0, Opening = 1, Buffering = 2, Playing = 3, Paused = 4 }

	public sealed class MediaPlaybackSession
	{
		private MediaPlaybackState _state;
		public TimeSpan Position { get; set; }
		public MediaPlaybackState PlaybackState
		{
			get => _state;
			internal set { if (_state == value) return; _state = value; PlaybackStateChanged?.Invoke(this, null); }
		}
		public event TypedEventHandler<MediaPlaybackSession, object> PlaybackStateChanged;
	}

	public sealed class MediaPlayer : IDisposable
	{
		private MediaSource _source;
		public MediaPlaybackSession PlaybackSession { get; } = new();
		public bool AutoPlay { get; set; }
		public bool IsMuted { get; set; }
		public bool IsLoopingEnabled { get; set; }

		/// <summary>A new source opens (at once: nothing is decoded) from its start, and plays with AutoPlay.</summary>
		public MediaSource Source
		{
			get => _source;
			set
			{
				_source = value;
				PlaybackSession.Position = TimeSpan.Zero;
				PlaybackSession.PlaybackState = value is null ? MediaPlaybackState.None : MediaPlaybackState.Opening;
				if (value is null) return;
				PlaybackSession.PlaybackState = MediaPlaybackState.Paused;
				if (AutoPlay) Play();
			}
		}

		public void Play() { if (_source is not null) PlaybackSession.PlaybackState = MediaPlaybackState.Playing; }
		public void Pause() { if (PlaybackSession.PlaybackState == MediaPlaybackState.Playing) PlaybackSession.PlaybackState = MediaPlaybackState.Paused; }
		public void Dispose() { _source = null; PlaybackSession.PlaybackState = MediaPlaybackState.None; }
	}
}

namespace Microsoft.UI.Xaml.Controls
{
	using global::Windows.Media.Playback;

	public class MediaPlayerElement : Control
	{
		public MediaPlayer MediaPlayer { get; private set; }
		public bool AreTransportControlsEnabled { get; set; }
		public void SetMediaPlayer(MediaPlayer mediaPlayer) => MediaPlayer = mediaPlayer;
	}

	public class ProgressRing : Control
	{
		public bool IsActive { get; set; } = true;
	}
}
