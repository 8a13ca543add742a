/*
 * Drives one MediaElement at a time. SetAsync makes an element current, wires its opened, failed
 * and ended events, and assigns its source; playback starts only when the opened event arrives.
 * Each operation is first marshalled to the main thread and then serialized by a one-slot
 * semaphore, so changes to _current and _generation happen one after another. Event handlers
 * capture the element and generation they were attached with, and they do nothing once either no
 * longer matches.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using LormeDor.Core.Services;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.StateManagement;

public class MediaPlaybackService : IMediaPlaybackService
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly ILogger<MediaPlaybackService> _logger;

    /// <summary>
    /// Held around every read or write of _current, _generation and the handler fields, including
    /// work queued by event handlers.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(initialCount: 1, maxCount: 1);

    private MediaElement? _current;
    /// <summary>
    /// Incremented by each SetAsync and each effective stop. For example, a set at generation 3
    /// followed by a stop makes it 4, so late events tagged 3 are ignored.
    /// </summary>
    private long _generation;

    /// <summary>
    /// Handlers currently subscribed on the current element, kept so they can be unsubscribed
    /// later.
    /// </summary>
    private EventHandler? _mediaOpenedHandler;
    private EventHandler<MediaFailedEventArgs>? _mediaFailedHandler;
    private EventHandler? _mediaEndedHandler;

    public MediaPlaybackService(IMainThreadDispatcher mainThreadDispatcher, ILogger<MediaPlaybackService> logger)
    {
        _mainThreadDispatcher = mainThreadDispatcher;
        _logger = logger;
    }

    public Task PlayAsync(MediaElement element, string source) => SetAsync(element, source);
    
    public Task SetAsync(MediaElement newElement, string? source)
    {
        ArgumentNullException.ThrowIfNull(newElement);

        return _mainThreadDispatcher.InvokeOnMainThreadAsync(async () =>
        {
            await _gate.WaitAsync();

            try
            {
                var generation = ++_generation;

                // Setting the same element again skips the release, so that element is not
                // stopped, but its handlers are still replaced below.
                if (_current is not null && !ReferenceEquals(_current, newElement))
                    ReleaseElement(_current, "MediaElement.Stop() failed during element swap");

                _current = newElement;

                // The stored handlers belong to this same element or were already cleared by
                // ReleaseElement, so detaching first keeps an element from holding two
                // subscriptions.
                DetachHandlers(newElement);
                AttachHandlers(newElement, generation);

                // Source is always cleared first, so a null source leaves the element empty and a
                // new source replaces any earlier one.
                newElement.Source = null;

                if (source is not null)
                    newElement.Source = source;
            }
            finally
            {
                _gate.Release();
            }
        });
    }

    public Task StopAsync() => StopCurrentAsync(expectedElement: null, expectedGeneration: null);
    
    public Task<bool> ToggleMuteAsync()
    {
        return _mainThreadDispatcher.InvokeOnMainThreadAsync(async () =>
        {
            await _gate.WaitAsync();
            try
            {
                // With no current element nothing is toggled, and false is returned.
                if (_current is null)
                    return false;

                _current.ShouldMute = !_current.ShouldMute;
                return _current.ShouldMute;
            }
            finally
            {
                _gate.Release();
            }
        });
    }

    private void AttachHandlers(MediaElement element, long generation)
    {
        // The discard lets each event return without waiting for the queued main-thread work.
        _mediaOpenedHandler = (_, _) => _ = PlayIfCurrentAsync(element, generation);
        _mediaFailedHandler = (_, e) =>
        {
            _logger.LogWarning("MediaFailed: {ErrorMessage}", e.ErrorMessage);
            _ = StopCurrentAsync(expectedElement: element, expectedGeneration: generation);
        };
        _mediaEndedHandler = (_, _) => _ = StopCurrentAsync(expectedElement: element, expectedGeneration: generation);

        element.MediaOpened += _mediaOpenedHandler;
        element.MediaFailed += _mediaFailedHandler;
        element.MediaEnded += _mediaEndedHandler;
    }

    private void DetachHandlers(MediaElement element)
    {
        if (_mediaOpenedHandler is not null)
            element.MediaOpened -= _mediaOpenedHandler;

        if (_mediaFailedHandler is not null)
            element.MediaFailed -= _mediaFailedHandler;

        if (_mediaEndedHandler is not null)
            element.MediaEnded -= _mediaEndedHandler;

        _mediaOpenedHandler = null;
        _mediaFailedHandler = null;
        _mediaEndedHandler = null;
    }

    private Task PlayIfCurrentAsync(MediaElement element, long generation)
    {
        return _mainThreadDispatcher.InvokeOnMainThreadAsync(async () =>
        {
            await _gate.WaitAsync();

            try
            {
                // Skips playback when the element was replaced or stopped after this handler was
                // attached.
                if (!ReferenceEquals(_current, element) || _generation != generation)
                    return;

                try
                {
                    element.Play();
                }
                catch (Exception ex)
                {
                    _logger.LogDebug(ex, "MediaElement.Play() failed in OnMediaOpened");
                }
            }
            finally
            {
                _gate.Release();
            }
        });
    }

    private Task StopCurrentAsync(MediaElement? expectedElement, long? expectedGeneration)
    {
        return _mainThreadDispatcher.InvokeOnMainThreadAsync(async () =>
        {
            await _gate.WaitAsync();
            try
            {
                if (_current is null)
                    return;

                // A null expected element, which is how StopAsync calls this, stops whatever is
                // current; stops raised by handlers act only on their own element and generation.
                if (expectedElement is not null && (!ReferenceEquals(_current, expectedElement) || _generation != expectedGeneration))
                    return;

                // Bumping the generation invalidates any opened or ended events still queued for
                // the element being released.
                _generation++;

                var element = _current;
                _current = null;

                ReleaseElement(element, "MediaElement.Stop() failed while stopping playback");
            }
            finally
            {
                _gate.Release();
            }
        });
    }

    /// <summary>
    /// Detaches handlers before calling Stop, so this element's later events no longer reach the
    /// service; a failing Stop is only logged, and the source is still cleared.
    /// </summary>
    private void ReleaseElement(MediaElement element, string logMessage)
    {
        DetachHandlers(element);

        try
        {
            element.Stop();
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, logMessage);
        }

        element.Source = null;
    }
}
