/*
 * Lists the kinds of input device, separating mouse and keyboard from each gamepad family and
 * controller layout.
 */
namespace LormeDor.Input.Enums;

public enum InputDeviceType {
    Mouse,
    Keyboard,
    GamepadUnknown,
    GamepadXbox360,
    GamepadXboxOne,
    GamepadPlayStation3,
    GamepadPlayStation4,
    GamepadPlayStation5,
    GamepadSwitchPro,
    GamepadSwitchJoyconLeft,
    GamepadSwitchJoyconRight,
    GamepadSwitchJoyconPair,
    GamepadGamecube
}
