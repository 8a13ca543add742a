/*
 * Per-button press state, read and updated in place by NavigationInputState.
 */
using LormeDor.Input.Enums;

namespace LormeDor.Input.Utility;

internal record struct NavigationButtonState(NavigationButton Button, InputRepeatability Repeatability, long LastTimestampMs, bool IsPressed, bool IsRepeating);
