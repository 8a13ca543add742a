/*
 * Starts SDL's joystick and gamepad subsystems once and runs a background task that drains SDL's
 * event queue about every 16 ms, passing each event to every registered handler. Polling begins
 * when the first handler registers and stops, waiting for the task, when the last is removed or
 * Quit runs.
 */
using LormeDor.Core.SDL.Interfaces;
using System;
using System.Collections.Generic;

namespace LormeDor.Core.SDL;

public class SdlManager : ISdlManager
{
    public const uint POLLING_INTERVAL_MS = 16;

    /// <summary>
    /// One event buffer is reused for every poll and pinned with fixed, so no event is allocated
    /// per call.
    /// </summary>
    private global::SDL.SDL_Event _event = new();
    private bool _isInitialized;
    private CancellationTokenSource _pollingCts;
    private Task _pollingTask;
    private List<ISdlEventHandler> _eventHandlers = [];
    private readonly object _eventHandlersLock = new();

    public SdlManager()
    {
        EnsureInitialized();
    }

    public void EnsureInitialized()
    {
        if (_isInitialized)
            return;

        _isInitialized = true;

        global::SDL.SDL3.SDL_Init(global::SDL.SDL_InitFlags.SDL_INIT_JOYSTICK | global::SDL.SDL_InitFlags.SDL_INIT_GAMEPAD);
    }

    public void Quit()
    {
        if (!_isInitialized)
            return;

        _isInitialized = false;

        // Polling stops first so the background task is no longer calling SDL_PollEvent when SDL
        // shuts down.
        StopPollingEvents();

        global::SDL.SDL3.SDL_Quit();
    }

    public void RegisterEventHandler(ISdlEventHandler handler)
    {
        lock (_eventHandlersLock)
        {
            _eventHandlers.Add(handler);
        }

        // A count of 1 right after adding means this is the first handler.
        if (_eventHandlers.Count == 1)
        {
            StartPollingEvents();
        }
    }

    public void UnregisterEventHandler(ISdlEventHandler handler)
    {
        lock (_eventHandlersLock)
        {
            _eventHandlers.Remove(handler);
        }

        if (_eventHandlers.Count == 0)
        {
            StopPollingEvents();
        }
    }

    private void StartPollingEvents()
    {
        if (_pollingTask != null)
            return;

        _pollingCts = new();
        _pollingTask = Task.Run(() => PollEvents(_pollingCts.Token), _pollingCts.Token);
    }

    private void StopPollingEvents()
    {
        _pollingCts?.Cancel();
        // Blocks until the loop sees cancellation, which can take up to one polling interval plus
        // handler time.
        _pollingTask?.Wait();

        _pollingCts = null;
        _pollingTask = null;
    }

    private unsafe void PollEvents(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            // All events drained in one pass share this Unix-millisecond timestamp.
            var timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

            fixed (global::SDL.SDL_Event* pEvt = &_event)
            {
                while (global::SDL.SDL3.SDL_PollEvent(pEvt))
                {
                    ISdlEventHandler[] handlers;
                    lock (_eventHandlersLock)
                    {
                        // Handlers can register or unregister during dispatch because the loop
                        // walks this copy, not the shared list.
                        handlers = _eventHandlers.ToArray();
                    }

                    foreach (var handler in handlers)
                    {
                        // The pointer refers to the shared buffer, which the next SDL_PollEvent
                        // overwrites.
                        handler.HandleSdlEvent(pEvt, timestamp);
                    }
                }
            }

            global::SDL.SDL3.SDL_Delay(POLLING_INTERVAL_MS);
        }
    }
}
