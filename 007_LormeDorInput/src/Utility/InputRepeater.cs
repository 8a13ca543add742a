using LormeDor.Input.Enums;
using LormeDor.Input.Events;

namespace LormeDor.Input.Utility;

/// <summary>
/// Repeats input events to provide constant firing of inputs, regardless of actual input from source.
/// </summary>
internal class InputRepeater
{
    /// <summary>
    /// Fires on the dispatcher thread at a fixed interval until Stop is called.
    /// </summary>
    public event EventHandler<RawInputEvent>? InputRepeated;
    /// <summary>
    /// Held as a copy with IsRepeat set, so repeats pass the state's repeat checks and are
    /// throttled there.
    /// </summary>
    private RawInputEvent _rawEvent;
    private IDispatcherTimer _repeatTimer;

    /// <summary>
    /// Throws for Discrete and Invalid repeatability and when Application.Current is null, so
    /// callers must filter those first.
    /// </summary>
    public InputRepeater(RawInputEvent rawEvent, InputRepeatability repeatability) {
        // Update since the event was called by InputManager, which is presumed to
        // have instantiate the initial repeater due to this rawEvents IsRepeat = false.
        _rawEvent = rawEvent with { IsRepeat = true };

        // Cannot get the first ancestor .Dispatcher for the Application.Current, 
        // so the second best place to get the Dispatcher is from Application.Current itself.
        _repeatTimer = Application.Current?.Dispatcher.CreateTimer()
                    ?? throw new Exception($"Application.Current has not been set");
    
        // The timer rate only feeds events; the state still enforces 350 ms before the first
        // repeat and then 200 ms, or 16 ms for continuous.
        var repeatRateMs = repeatability switch {
            InputRepeatability.Repeatable          => InputConstants.REPEATED_INPUT_GENERAL_DELAY_MS,
            InputRepeatability.Continuous       => InputConstants.POLLING_INTERVAL_MS,
            _ => throw new ArgumentException($"InputRepeater cannot be initialized with repeatability type: '{repeatability}'", nameof(repeatability))
        };
        _repeatTimer.Interval = TimeSpan.FromMilliseconds(repeatRateMs);
        _repeatTimer.Tick += RepeatEvent;
        _repeatTimer.Start();
    }

    public void UpdateIntensity(float intensity) {
        _rawEvent = _rawEvent with { Intensity = intensity };
    }
    /// <summary>
    /// After Stop the timer is null, so a second Stop call would throw.
    /// </summary>
    public void Stop() {
        _repeatTimer.Stop();
        _repeatTimer.Tick -= RepeatEvent;
        _repeatTimer = null;
    }

    private void RepeatEvent(object? _sender, EventArgs _e) {
        var currentTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        
        // Each tick is stamped with the current time so the throttling deltas measure real elapsed
        // time.
        _rawEvent = _rawEvent with { TimestampMs = currentTime };
        InputRepeated?.Invoke(this, _rawEvent);
    }
}
