using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Extensions;
using LormeDor.Input.Interfaces;
using LormeDor.Input.Utility;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Threading.Channels;

namespace LormeDor.Input;

/// <summary>
/// Serializes raw events from every registered source through one channel, maps them to
/// NavigationButtons, throttles them, and raises NavigationEvents on the main thread.
/// </summary>
public class InputManager: IInputManager {
    private readonly ILogger _logger;

    /// <summary>
    /// Set by the constructor, so it holds whichever instance was constructed last.
    /// </summary>
    public static InputManager Current { get; private set; }

    /// Consumer-facing event. Raised once per unique binding fire.
    public event EventHandler<NavigationEvent>? AppInputReceived;
    /// <summary>
    /// Raised synchronously on the channel-processing thread, not marshalled to the main thread
    /// like AppInputReceived.
    /// </summary>
    public event EventHandler<InputDeviceChangedEvent>? InputDeviceChanged;

    public InputDeviceType InputDeviceType { get; private set; } // Tracking the type of the last used input device allows for UI to scale to it

    /// <summary>
    /// Stores a mapping of every source type to the object implementing it.
    /// </summary>
    private readonly Dictionary<RawInputSourceType, IInputSource> _sources = new();

    /// <summary>
    /// Stores repeater objects for repeatable input types to ensure they are near-constant-time.
    /// </summary>
    private readonly Dictionary<NavigationButton, Utility.InputRepeater> _repeaters = [];
    /// <summary>
    /// Maintains repeatability state for consummer-facing NavigationButtons. The state is communicated via <see cref="AppInputReceived" /> event calls.
    /// <br />
    /// This class is used to enforce maximum (communicated) press repeat-rates, regardless of false-repeating hardware or misbehaving input sources.
    /// The state it keeps depends on the the input's Repeatability attribute, mapped via <c>NavigationButtonExtensions.GetRepeatability()</c>.
    /// <br />
    /// <list type="table">
    ///     <listheader>
    ///         <term>InputRepeatability</term>
    ///         <description>Raised/Lowered behaviors</description>
    ///     </listheader>
    ///     <item>
    ///         <term>Discrete</term>
    ///         <description>Raised immediately, double-raised events (assuning one did not occur in between) are discarded</description>
    ///     </item>
    ///     <item>
    ///         <term>Repeatable</term>
    ///         <description>
    ///             Raised immediately, then altered and capped according to the following rules:
    ///             (1) The first repeat of a held press is raised at least 350ms after the press.
    ///             (2) Further repeats are raised at least 200ms apart.
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <term>Continuous</term>
    ///         <description>Constantly revised with 16ms minimum delta (roughly 60Hz; 1/60 seconds in milliseconds).</description>
    ///     </item>
    /// </list>
    /// </summary>
    private readonly NavigationInputState _state = new();
    /// <summary>
    /// An internal queue for consuming RawInputEvents from all registered device sources.
    /// All input handling then becomes asynchronous to the devices generating input data.
    /// </summary>
    private readonly System.Threading.Channels.Channel<RawInputEvent> _inputChannel = System.Threading.Channels.Channel.CreateUnbounded<RawInputEvent>();
    /// <summary>
    /// Nothing shown cancels this token, so processing runs for the instance's lifetime.
    /// </summary>
    private readonly CancellationTokenSource _processingCts = new CancellationTokenSource();

    public InputManager(ILogger<InputManager> logger) {
        _logger = logger;

        Current = this;

        // The returned task is not awaited; an exception thrown inside the loop ends processing
        // without reaching the caller.
        BeginProcessingChannelEvents(_processingCts.Token);
    }

    //------------------------------------------------------------------------------------------------------
    // Source registration, input event processing, & input event raising
    //------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Registers sources to the InputManager so they may raise input events which will be mapped to consumer NavigationButtons.
    /// </summary>
    /// <param name="source">The RawInputSource to register.</param>
    public void RegisterSource(IInputSource source) {
        // Ensure there does not already exist an input source of this SourceType (no duplicates)
        if (!_sources.TryAdd(source.SourceType, source)) {
            // The first source registered for a type is kept; the duplicate is never subscribed,
            // so its events are dropped.
            _logger.LogError("Attempted to register a duplicate source type: '{SourceType}'", source.SourceType);
            return;
        }

        // Associate the newly discovered input source (game controller, keyboard, etc.) to self-contained handling logic
        source.InputReceived += HandleRawInputReceived;
    }
    /// <summary>
    /// Input event handling logic, which diverts all source events to the Channel event queue.
    /// </summary>
    private void HandleRawInputReceived(object? sender, RawInputEvent e) {
        // TryWrite on an unbounded channel only fails once the writer is completed. This handler
        // also receives repeater ticks, so repeats are serialized with real input.
        _inputChannel.Writer.TryWrite(item: e);
    }
    /// <summary>
    /// This is the external serial entry point for all RawInputEvents.
    /// 
    /// Any consideration for thread safety is handled here, resulting in 
    /// every <c>RawInputEvent</c> processed by the InputManager in serial.
    /// </summary>
    private async Task BeginProcessingChannelEvents(CancellationToken token) {
        // WaitToReadAsync returns false only when the writer completes; the inner loop drains
        // every queued item before waiting again.
        while (await _inputChannel.Reader.WaitToReadAsync(token)) {
            while (_inputChannel.Reader.TryRead(out var e)) {
                ProcessChannelEvent(e);
            }
        }
    }
    /// <summary>
    /// Takes a RawInputEvent and raises one or more NavigationEvents.
    /// </summary>
    /// <param name="rawEvent">The event to be processed.</param>
    private void ProcessChannelEvent(RawInputEvent rawEvent) {
        // Mapping raw event to NavigationButton
        if (!_sources.TryGetValue(rawEvent.SourceType, out var source)) {
            // Events from a source type that was never registered are dropped here.
            _logger.LogWarning("InputManager received an input event with an unknown source type: {SourceType}", rawEvent.SourceType);
            return;
        }
        if(!source.InputMapper.TryMapToNavigationButton(rawEvent, out var navButton)) {
            _logger.LogWarning("InputManager was unable to resolve input code: {Code}", rawEvent.Code);
            return;
        }
        // Runs before throttling, so even a suppressed or released event can switch the active
        // device type.
        SetInputDeviceType(source.InputDeviceType);

        /// Creation of repeater starts here. Repeaters exist opaquely to consuming classes,
        /// who only need to subscribe to InputManager events (AppInputReceived).
        /// Internally, the InputManager keeps track of active repeaters based on Button.
        ///
        /// Subsequent raw events cause calls <c>Repeater.UpdateIntensity()</c>, so that previous events are
        /// extrapolated until the input target chooses a new raw value.
        /// 
        /// Raw events that reach zero, where the repeater is still active, remove the repeater event and 
        /// stop the timer.

        var normalizedRaw = NormalizeRawEvent(rawEvent);
        // The state must be updated before repeaters change, because it also rejects repeats
        // arriving after release.
        var emittable = _state.ShouldEmitEvent(normalizedRaw, navButton);

        // Repeats never create repeaters, so a repeater's own ticks cannot spawn more. Discrete
        // buttons never repeat. A second real press updates the existing repeater's intensity.
        if(!rawEvent.IsRepeat && normalizedRaw.Type == RawInputType.ButtonDown && !navButton.IsDiscrete()) {
            UpsertRepeater(rawEvent, navButton);
        }
        else if(normalizedRaw.Type == RawInputType.ButtonUp) {
            // Axis events that normalize to zero arrive here as ButtonUp and stop the repeater.
            RemoveRepeater(navButton);
        }

        // Raising app facing NavigationEvents
        if(emittable) {
            // Intensity is already clamped to 0..1, and a deadzone axis yields 0 with pressed =
            // false.
            var navEvent = new NavigationEvent(navButton, normalizedRaw.Type == RawInputType.ButtonDown, normalizedRaw.Intensity);
            // Raised asynchronously, so handlers run after later events may already have been
            // processed.
            MainThread.BeginInvokeOnMainThread(() => {
                AppInputReceived?.Invoke(this, navEvent);
            });
        }
    }
    public void SetInputDeviceType(InputDeviceType type) {
        if(type != InputDeviceType) {
            var originalInputDevice = InputDeviceType;
            InputDeviceType = type;
            InputDeviceChanged?.Invoke(this, new InputDeviceChangedEvent(OldDeviceType: originalInputDevice, NewDeviceType: InputDeviceType));
        }
    }

    //------------------------------------------------------------------------------------------------------
    // Repeater creation & updates
    //------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Update (or create) a repeater for the given NavigationButton.
    /// </summary>
    private void UpsertRepeater(RawInputEvent rawEvent, NavigationButton navButton) {
        // If a repeater already exists, just imbue its rawEvent with the latest intensity
        if(_repeaters.TryGetValue(navButton, out var repeater)) {
            repeater.UpdateIntensity(rawEvent.Intensity);
        }
        else {
            // Create a new repeater and record it internally
            repeater = new InputRepeater(rawEvent, repeatability: navButton.GetRepeatability());
            repeater.InputRepeated += HandleRawInputReceived;
            _repeaters[navButton] = repeater;
        }
    }
    private void RemoveRepeater(NavigationButton navButton) {
        if(_repeaters.TryGetValue(navButton, out var repeater)) {
            repeater.InputRepeated -= HandleRawInputReceived;
            repeater.Stop();
            _repeaters.Remove(navButton);
        }
    }
    /// <summary>
    /// Axis input becomes a press or release by magnitude, e.g. -0.4 gives ButtonDown at 0.4 and
    /// 1.3 gives 1. Direction sign is discarded.
    /// </summary>
    private static RawInputEvent NormalizeRawEvent(RawInputEvent rawEvent) {
        var intensityMagnitude = 
            rawEvent.IsInDeadzone
                ? 0f    // Don't give the LormeDorApp junk values near the input deadzone
                : Math.Min(Math.Abs(rawEvent.Intensity), 1f); // max intensity is never outside the -1 to 1 range
        var normalizedType =
            rawEvent.Type == RawInputType.Axis
                ? intensityMagnitude == 0 ? RawInputType.ButtonUp : RawInputType.ButtonDown
                : rawEvent.Type;
        
        return rawEvent with {
            Type = normalizedType,
            Intensity = intensityMagnitude
        };
    }
}
