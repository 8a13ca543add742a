using LormeDor.Input.Enums;

namespace LormeDor.Input.Events;

/// <summary>
/// Represents an input device change communicating the old and new device types.
/// </summary>
/// <param name="OldDeviceType">The old type of input device.</param>
/// <param name="NewDeviceType">The new type of input device.</param>
public readonly record struct InputDeviceChangedEvent(InputDeviceType OldDeviceType, InputDeviceType NewDeviceType);
