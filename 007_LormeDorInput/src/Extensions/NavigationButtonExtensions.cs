/*
 * Gives every navigation button a fixed repeat behaviour from one static table, which backs the
 * repeatability query, the discrete check and the creation of each button's starting state.
 */
using LormeDor.Input.Enums;
using LormeDor.Input.Utility;

namespace LormeDor.Input.Extensions;

internal static class NavigationButtonExtensions {
    /// <summary>
    /// Covers each named NavigationButton member, and None maps to Invalid. Lookups use the
    /// indexer, so a value cast from an unlisted integer throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<NavigationButton, InputRepeatability> _repeatabilities = new() {
        [NavigationButton.None] = InputRepeatability.Invalid,

        [NavigationButton.Menu] = InputRepeatability.Discrete,
        [NavigationButton.View] = InputRepeatability.Discrete,
        [NavigationButton.Accept] = InputRepeatability.Discrete,
        [NavigationButton.Cancel] = InputRepeatability.Discrete,

        [NavigationButton.Up] = InputRepeatability.Repeatable,
        [NavigationButton.Down] = InputRepeatability.Repeatable,
        [NavigationButton.Left] = InputRepeatability.Repeatable,
        [NavigationButton.Right] = InputRepeatability.Repeatable,
        [NavigationButton.NextTab] = InputRepeatability.Repeatable,
        [NavigationButton.PrevTab] = InputRepeatability.Repeatable,

        [NavigationButton.NextPage] = InputRepeatability.Discrete,
        [NavigationButton.PrevPage] = InputRepeatability.Discrete,

        [NavigationButton.ScrollUp] = InputRepeatability.Continuous,
        [NavigationButton.ScrollDown] = InputRepeatability.Continuous,
        [NavigationButton.ScrollLeft] = InputRepeatability.Continuous,
        [NavigationButton.ScrollRight] = InputRepeatability.Continuous,

        [NavigationButton.Context1] = InputRepeatability.Discrete,
        [NavigationButton.Context2] = InputRepeatability.Discrete,
        [NavigationButton.Context3] = InputRepeatability.Discrete,
        [NavigationButton.Context4] = InputRepeatability.Discrete
    };

    public static InputRepeatability GetRepeatability(this NavigationButton navButton) => _repeatabilities[navButton];
    /// <summary>
    /// True only for Discrete, so Repeatable, Continuous and Invalid all give false.
    /// </summary>
    public static bool IsDiscrete(this NavigationButton navButton) => _repeatabilities[navButton] == InputRepeatability.Discrete;

    /// <summary>
    /// Seeds the state with the button's repeatability, a zero value and two false flags, so it
    /// throws for the same unlisted values as the table lookup.
    /// </summary>
    public static NavigationButtonState GetInitialButtonState(this NavigationButton navButton) =>
        new(navButton, _repeatabilities[navButton], 0, false, false);
}
