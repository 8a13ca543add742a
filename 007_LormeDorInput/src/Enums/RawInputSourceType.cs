/*
 * Broad input source categories used to tag each raw input event.
 */
namespace LormeDor.Input.Enums;

public enum RawInputSourceType {
    Gamepad,
    Keyboard,
    Mouse
}
