/*
 * Declares the focus directions, a settable focus flag contract, and string names for one visual
 * state group and its states.
 */
namespace LormeDor.Focus;

public enum FocusDirection { Left, Right, Up, Down, Next, Previous }

public interface IControllerFocusable
{
    bool IsControllerFocused { get; set; }
}

public static class FocusStates
{
    public const string Group = "FocusStates";
    public const string Normal = "FocusNormal";
    public const string Disabled = "FocusDisabled";
    public const string Hovered = "FocusHovered";
    public const string Pressed = "FocusPressed";
}
