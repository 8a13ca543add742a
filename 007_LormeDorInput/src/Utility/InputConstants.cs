/*
 * Shared polling, repeat-delay and deadzone values, with the stick and trigger deadzones scaled
 * from the signed 16-bit maximum.
 */
namespace LormeDor.Input.Utility;

internal static class InputConstants {
    public const float SHORT_MAX_AS_FLOAT = 32767.0f;

    /// <summary>
    /// Integer division gives 16 ms, not 16.67.
    /// </summary>
    public const int POLLING_INTERVAL_MS = 1000 / 60;
    public const int REPEATED_INPUT_INITIAL_DELAY_MS = 350;
    public const int REPEATED_INPUT_GENERAL_DELAY_MS = 200;

    public const short THUMBSTICK_DEADZONE = (short)(SHORT_MAX_AS_FLOAT * 0.30f);
    /// <summary>
    /// The cast truncates 8191.75 to 8191.
    /// </summary>
    public const short TRIGGER_DEADZONE = (short)(SHORT_MAX_AS_FLOAT * 0.25f);
}
