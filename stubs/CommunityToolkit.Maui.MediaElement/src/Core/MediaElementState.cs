// Stand-in for CommunityToolkit.Maui.Core's MediaElement states and event arguments (the package is not served here).
namespace CommunityToolkit.Maui.Core;

/// <summary>Where a media element is in loading and playing its source.</summary>
public enum MediaElementState
{
	None,
	Opening,
	Buffering,
	Playing,
	Paused,
	Stopped,
	Failed,
}

public class MediaStateChangedEventArgs(MediaElementState newState) : EventArgs
{
	public MediaElementState NewState { get; } = newState;
}

public class MediaFailedEventArgs(string errorMessage) : EventArgs
{
	public string ErrorMessage { get; } = errorMessage;
}
