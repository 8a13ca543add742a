/*
 * Contract for media playback: it plays a source on a MediaElement, moves playback to a new
 * element, stops, and toggles mute.
 */
using CommunityToolkit.Maui.Views;
using System.Threading.Tasks;

namespace Zendavia.Services.StateManagement;

public interface IMediaPlaybackService
{
	Task PlayAsync(MediaElement element, string source);
	Task SetAsync(MediaElement newElement, string source);
	Task StopAsync();
	Task<bool> ToggleMuteAsync();
}
