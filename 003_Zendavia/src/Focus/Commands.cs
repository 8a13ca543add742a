/*
 * Input commands as single-bit flags that combine by OR, for example Select | Back = 4 | 8 = 12;
 * InputAction and InputDirection reuse the same bit values, so casting either one to InputCommands
 * keeps its meaning.
 */
namespace Zendavia.Focus;

[Flags]
public enum InputCommands : uint
{
    None = 0,
    Settings = 1u << 0,
    Share = 1u << 1,
    Select = 1u << 2,
    Back = 1u << 3,
    Options = 1u << 4,
    Search = 1u << 5,
    /// <summary>
    /// View uses bit 20 although it is listed here; bits 0 through 20 each belong to exactly one
    /// member, so no two members overlap.
    /// </summary>
    View = 1u << 20,

    Up = 1u << 6,
    Down = 1u << 7,
    Left = 1u << 8,
    Right = 1u << 9,
    PrevTab = 1u << 10,
    NextTab = 1u << 11,
    Filter = 1u << 12,
    Sort = 1u << 13,
    PanUp = 1u << 14,
    PanDown = 1u << 15,
    PanLeft = 1u << 16,
    PanRight = 1u << 17,
    PrevPage = 1u << 18,
    NextPage = 1u << 19,
}

/// <summary>
/// Subset of command bits for discrete actions, each value cast straight from InputCommands.
/// </summary>
public enum InputAction : uint
{
    Settings = (uint)InputCommands.Settings,
    Share = (uint)InputCommands.Share,
    Select = (uint)InputCommands.Select,
    Back = (uint)InputCommands.Back,
    Options = (uint)InputCommands.Options,
    Search = (uint)InputCommands.Search,
    PrevTab = (uint)InputCommands.PrevTab,
    NextTab = (uint)InputCommands.NextTab,
    Filter = (uint)InputCommands.Filter,
    Sort = (uint)InputCommands.Sort,
}

public enum InputDirection : uint
{
    Up = (uint)InputCommands.Up,
    Down = (uint)InputCommands.Down,
    Left = (uint)InputCommands.Left,
    Right = (uint)InputCommands.Right,
}
