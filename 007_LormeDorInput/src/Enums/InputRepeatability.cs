/*
 * Repeat kinds for navigation buttons, with Invalid at -1 so Discrete stays 0.
 */
namespace LormeDor.Input.Enums;

public enum InputRepeatability {
    Invalid = -1,
    Discrete,
    Repeatable,
    Continuous
}
