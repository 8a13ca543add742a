/*
 * Contract for starting and quitting SDL, and for subscribing handlers that receive raw SDL_Event
 * pointers with millisecond timestamps.
 */
using SDL;

namespace LormeDor.Core.SDL.Interfaces;

public interface ISdlManager
{
    void EnsureInitialized();
    void Quit();
    void RegisterEventHandler(ISdlEventHandler handler);
    void UnregisterEventHandler(ISdlEventHandler handler);
}

public interface ISdlEventHandler
{
    unsafe void HandleSdlEvent(SDL_Event* sdlEvent, long timestampMs);
}
