/*
 * Abstract navigation actions that raw device input is mapped onto, with None as the default zero
 * value.
 */
namespace LormeDor.Input.Enums;

public enum NavigationButton {
    None,

    Menu,
    View,
    Accept,
    Cancel,

    Up,
    Down,
    Left,
    Right,
    NextTab,
    PrevTab,

    NextPage,
    PrevPage,

    ScrollUp,
    ScrollDown,
    ScrollLeft,
    ScrollRight,

    Context1,
    Context2,
    Context3,
    Context4
}
