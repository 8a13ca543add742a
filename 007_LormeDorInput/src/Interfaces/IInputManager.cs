using LormeDor.Input.Enums;
using LormeDor.Input.Events;

namespace LormeDor.Input.Interfaces;

/// <summary>
/// Handles communication between application and input device(s) such as a gamepad or keyboard.
/// </summary>
public interface IInputManager {
    /// <summary>
    /// Event fired when the device type in use changes, such as going from keyboaord to controller or controller type changes.
    /// </summary>
    event EventHandler<InputDeviceChangedEvent> InputDeviceChanged;

    /// <summary>
    /// Event fired when the applcation recieves input.
    /// </summary>
    event EventHandler<NavigationEvent> AppInputReceived;

    /// <summary>
    /// Gets the current type of input device in use.
    /// </summary>
    InputDeviceType InputDeviceType { get; }

    /// <summary>
    /// Adds an input source to receive input from.
    /// </summary>
    /// <param name="source">The input source object to receive input events from.</param>
    void RegisterSource(IInputSource source);
}
