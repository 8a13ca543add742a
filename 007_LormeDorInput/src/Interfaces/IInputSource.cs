using LormeDor.Input.Enums;
using LormeDor.Input.Events;

namespace LormeDor.Input.Interfaces;

/// <summary>
/// Provides input received from a device to be used to produce navigation input events
/// from an unknown device.
/// </summary>
public interface IInputSource {
    /// <summary>
    /// Gets the known device type of this input source, otherwise <c>GamepadUnknown</c>.
    /// </summary>
    InputDeviceType InputDeviceType { get; }

    /// <summary>
    /// Gets the source type of this event such as keyboard, gamepad, or mouse.
    /// </summary>
    RawInputSourceType SourceType { get; }

    /// <summary>
    /// Gets the <see cref="IRawInputMapper"/> object used to map raw input from this input source to a <see cref="NavigationButton"/>.
    /// </summary>
    IRawInputMapper InputMapper { get; }

    /// <summary>
    /// Event fired when this input source receives a raw input from its device.
    /// </summary>
    event EventHandler<RawInputEvent>? InputReceived;
}
