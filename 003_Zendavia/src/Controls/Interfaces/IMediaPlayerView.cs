/*
 * View contract that adds play, pause and stop calls.
 */
using Microsoft.Maui;

namespace Zendavia.Controls.Interfaces;

public interface IMediaPlayerView : IView
{
    void Play();
    void Pause();
    void Stop();
}
