/*
 * Decides whether each normalized raw event for a navigation button should reach consumers,
 * keeping one state per button. ShouldEmitEvent drops releases and repeats of unpressed buttons
 * and clears state on release. It sends presses to a rule chosen by the button's repeatability,
 * and that rule updates the state by reference.
 */
using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Extensions;

namespace LormeDor.Input.Utility;

internal class NavigationInputState {
    private readonly NavigationButtonState[] _buttonStates;

    public NavigationInputState() {
        // Lookups index this array by (int)navButton, so this relies on the enum values running 0,
        // 1, 2… without gaps.
        _buttonStates =
            Enum.GetValues(typeof(NavigationButton))
            .Cast<NavigationButton>()
            .Select(navButton => navButton.GetInitialButtonState())
            .ToArray();
    }

    public bool ShouldEmitEvent(RawInputEvent normalizedRaw, NavigationButton navButton) {
        // ref lets the helpers below change the stored struct rather than a copy.
        ref var buttonState = ref _buttonStates[(int)navButton];

        if((!buttonState.IsPressed && normalizedRaw.Type == RawInputType.ButtonUp)
        || (normalizedRaw.IsRepeat && !buttonState.IsPressed)
        || buttonState.Repeatability == InputRepeatability.Invalid) {
            return false; // Disallows lowered event if button wasn't previously raised, repeats of a released button, and invalid buttons
        }
        
        // Any non-press type that reaches this point clears both flags and is emitted.
        if(normalizedRaw.Type != RawInputType.ButtonDown) {
            buttonState.IsPressed = false;
            buttonState.IsRepeating = false;

            return true;
        }

        return buttonState.Repeatability switch {
                InputRepeatability.Discrete   => ShouldEmitDiscretePress(normalizedRaw.TimestampMs, ref buttonState),
                InputRepeatability.Repeatable => ShouldEmitRepeatablePress(normalizedRaw.TimestampMs, ref buttonState),
                InputRepeatability.Continuous => ShouldEmitContinuousPress(normalizedRaw.TimestampMs, ref buttonState),
                _ => false
            };
    }
    private static bool ShouldEmitDiscretePress(long timestampMs, ref NavigationButtonState buttonState) {
        if(buttonState.IsPressed){ 
            return false;
        }

        buttonState.IsPressed = true;
        buttonState.LastTimestampMs = timestampMs;
        return true;
    }
    private static bool ShouldEmitRepeatablePress(long timestampMs, ref NavigationButtonState buttonState) {
        var timeSinceLastMs = timestampMs - buttonState.LastTimestampMs;

        if(!buttonState.IsPressed) {
            buttonState.IsPressed = true;
        }
        else if(!buttonState.IsRepeating && timeSinceLastMs >= InputConstants.REPEATED_INPUT_INITIAL_DELAY_MS) { // Repeat buffer
            buttonState.IsRepeating = true;
        }
        else if(!buttonState.IsRepeating || timeSinceLastMs < InputConstants.REPEATED_INPUT_GENERAL_DELAY_MS) { // Repeat rate
            return false;
        }
        
        buttonState.LastTimestampMs = timestampMs;
        return true;
    }
    private static bool ShouldEmitContinuousPress(long timestampMs, ref NavigationButtonState buttonState) {
        var timeSinceLastMs = timestampMs - buttonState.LastTimestampMs;
        // A first press always emits; while the button is held, events closer than the polling
        // interval to the last emitted one are dropped.
        if(buttonState.IsPressed && timeSinceLastMs < InputConstants.POLLING_INTERVAL_MS) { // 60 Hz
            return false;
        }

        buttonState.IsPressed = true;
        buttonState.LastTimestampMs = timestampMs;
        return true;
    }
}
