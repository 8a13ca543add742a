/*
 * Sorts every InputCommands value except None into four read-only lists once, in the static
 * constructor, using the flag masks declared here, and maps NavigationButton values to
 * InputCommands. A value belongs to a mask when HasFlag holds, meaning all its bits lie inside the
 * mask. The lists keep the ascending order in which Enum.GetValues returns the values.
 */
using Zendavia.Focus.Automation;
using LormeDor.Focus;
using LormeDor.Input.Enums;
using LormeDor.Input.Extensions;
using LormeDor.Input.Interfaces;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using WindowsAppSdkApplication = Microsoft.UI.Xaml.Application;

namespace Zendavia.Focus;

public static class FocusUtilities
{
    /// <summary>
    /// Up, Down, Left and Right are in this mask too, but the constructor sends them to the
    /// directional list first, so REPEATABLE_COMMAND_LIST holds only the tab and pan commands.
    /// </summary>
    public const InputCommands REPEATABLE_COMMANDS = InputCommands.Up |
                                                     InputCommands.Down |
                                                     InputCommands.Left |
                                                     InputCommands.Right |
                                                     InputCommands.PrevTab |
                                                     InputCommands.NextTab |
                                                     InputCommands.PanUp |
                                                     InputCommands.PanDown |
                                                     InputCommands.PanLeft |
                                                     InputCommands.PanRight;

    public const InputCommands VERTICAL_COMMANDS = InputCommands.Up | InputCommands.Down;

    public const InputCommands HORIZONTAL_COMMANDS = InputCommands.Left | InputCommands.Right;

    public const InputCommands TAB_COMMANDS = InputCommands.PrevTab | InputCommands.NextTab;

    /// <summary>
    /// Settings and Search land in both the discrete list and the global list.
    /// </summary>
    public const InputCommands GLOBAL_COMMANDS = InputCommands.Settings | InputCommands.Search;

    public static readonly IReadOnlyCollection<InputCommands> DIRECTIONAL_COMMAND_LIST;

    public static readonly IReadOnlyCollection<InputCommands> DISCRETE_COMMAND_LIST;

    public static readonly IReadOnlyCollection<InputCommands> GLOBAL_COMMAND_LIST;

    public static readonly IReadOnlyCollection<InputCommands> REPEATABLE_COMMAND_LIST;

    static FocusUtilities()
    {
        var values = Enum.GetValues(typeof(InputCommands)).Cast<InputCommands>()
            .Where(c => c != InputCommands.None);

        List<InputCommands> directionalCommands = new();
        List<InputCommands> discreteCommands = new();
        List<InputCommands> globallyAvailableCommands = new();
        List<InputCommands> repeatableCommands = new();

        foreach (var value in values)
        {
            // Tested first: Up, Down, Left and Right go only to the directional list and are never
            // also counted as repeatable, discrete or global.
            if (VERTICAL_COMMANDS.HasFlag(value) ||
                HORIZONTAL_COMMANDS.HasFlag(value)) { directionalCommands.Add(value); }
            else
            {
                // Example: PanUp and NextTab reach here and become repeatable; anything else falls
                // through to discrete.
                if (REPEATABLE_COMMANDS.HasFlag(value)) { repeatableCommands.Add(value); }
                else
                {
                    discreteCommands.Add(value);

                    // The global list is filled only from commands just added as discrete, so it
                    // is always a subset of DISCRETE_COMMAND_LIST.
                    if (GLOBAL_COMMANDS.HasFlag(value)) { globallyAvailableCommands.Add(value); }
                }
            }
        }

        DIRECTIONAL_COMMAND_LIST = directionalCommands.AsReadOnly();
        DISCRETE_COMMAND_LIST = discreteCommands.AsReadOnly();
        GLOBAL_COMMAND_LIST = globallyAvailableCommands.AsReadOnly();
        REPEATABLE_COMMAND_LIST = repeatableCommands.AsReadOnly();
    }

    /// <summary>
    /// Translates a navigation button into its command, renaming where they differ (Accept to
    /// Select, Cancel to Back, Menu to Settings, Context2 to Search, Scroll directions to Pan
    /// directions); unlisted buttons give None, which none of the lists above contain.
    /// </summary>
    public static InputCommands MapToInputCommands(this NavigationButton button)
    {
        return button switch
        {
            NavigationButton.Left => InputCommands.Left,
            NavigationButton.Right => InputCommands.Right,
            NavigationButton.Up => InputCommands.Up,
            NavigationButton.Down => InputCommands.Down,
            NavigationButton.ScrollUp => InputCommands.PanUp,
            NavigationButton.ScrollDown => InputCommands.PanDown,
            NavigationButton.ScrollLeft => InputCommands.PanLeft,
            NavigationButton.ScrollRight => InputCommands.PanRight,
            NavigationButton.Accept => InputCommands.Select,
            NavigationButton.Cancel => InputCommands.Back,
            NavigationButton.NextTab => InputCommands.NextTab,
            NavigationButton.PrevTab => InputCommands.PrevTab,
            NavigationButton.Menu => InputCommands.Settings,
            NavigationButton.View => InputCommands.View,
            NavigationButton.Context2 => InputCommands.Search,
            NavigationButton.NextPage => InputCommands.NextPage,
            NavigationButton.PrevPage => InputCommands.PrevPage,
            _ => InputCommands.None
        };
    }
}
