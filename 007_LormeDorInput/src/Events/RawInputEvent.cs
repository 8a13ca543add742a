using LormeDor.Input.Enums;

namespace LormeDor.Input.Events;

/// <summary>
/// Represents a raw event structured to communicate an input event originating from an unknown source
/// triggered by buttons or axes of a controller or similar input source.
/// </summary>
/// <param name="SourceType">The type of input source this event was from.</param>
/// <param name="Type">The type of this input event indicating whether it was a button pressed or released, or an axis moved.</param>
/// <param name="TimestampMs">The time in milliseconds since the running application started in which this event occurred.</param>
/// <param name="Code">The type of button or axis this event refers to.</param>
/// <param name="Intensity">
/// The intensity of the input, from 0 to 1, representing how pressed a button is or  how far an axis is moved from its center.
/// </param>
/// <param name="IsInDeadzone">
/// Whether this input event involved an axis moving within it's deadzone or not. Only applicable to axis type events.
/// </param>
public readonly record struct RawInputEvent(RawInputSourceType SourceType, RawInputType Type,
        long TimestampMs, object Code, float Intensity, bool IsInDeadzone = false, bool IsRepeat = false);
