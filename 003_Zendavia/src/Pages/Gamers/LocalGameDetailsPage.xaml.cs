/*
 * Supplies static accessor helpers that read values and commands from a LocalGameDetailsViewModel
 * and its ActiveGame for the page. Each getter returns a pair of the value and a flag. The flag is
 * true only when every object on the path is non-null. Otherwise the default tuple comes back, so
 * a missing view model or active game reads as "no value" instead of throwing. The EditMode
 * setters write through to ActiveGame. The Source and Game helpers return the objects along each
 * path, and the numbered First to Seventh copies repeat identical logic so that each use gets its
 * own set.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.LocalLibrary;

namespace Zendavia.Pages.Gamers;

public partial class LocalGameDetailsPage : CoreContentPage
{
    //Actions
    private static (IAsyncRelayCommand<string>?, bool) HackCommand(LocalGameDetailsViewModel?
        g) => g is not null ? (g.BackCommand, true) : default;

    /// <summary>
    /// Returns the view model itself as the only object on the path used by HackCommand, whose
    /// value is read directly from g.
    /// </summary>
    private static object? BackCommandSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// SaveCommand lives on the view model, not the active game, so only g needs to be non-null; a
    /// null g yields (null, false).
    /// </summary>
    private static (IAsyncRelayCommand?, bool) GetSaveCommand(LocalGameDetailsViewModel? g)
        => g is not null ? (g.SaveCommand, true) : default;

    /// <summary>
    /// Single-step path: the view model is the only object SaveCommand depends on.
    /// </summary>
    private static object? SaveCommandSource(LocalGameDetailsViewModel? g) => g;

    //Edit mode
    private static (bool, bool) GetEditModeFirst(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Writes EditMode on the active game; with a null view model or null ActiveGame the value is
    /// dropped silently and nothing is reported.
    /// </summary>
    private static void SetEditModeFirst(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    /// <summary>
    /// First object on the two-step path g, then ActiveGame, that EditMode is read through.
    /// </summary>
    private static object? EditModeFirstSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Second object on the path; unlike the Source helpers it takes a non-nullable view model, and
    /// the result is null when no game is active.
    /// </summary>
    private static object? EditModeFirstGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Example: a view model whose ActiveGame is null returns (null, false), so callers can tell
    /// "no game" apart from a game whose command is null.
    /// </summary>
    private static (IRelayCommand?, bool) GetToggleEditModeCommandFirst(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.ToggleEditModeCommand, true) : default;

    /// <summary>
    /// Start of the two-step path for the toggle command.
    /// </summary>
    private static object? ToggleEditModeCommandFirstSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Expects a non-null view model and hands back its current ActiveGame.
    /// </summary>
    private static object? ToggleEditModeCommandFirstGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Same logic as GetEditModeFirst; when no game is active this gives (false, false), not a real
    /// false edit mode.
    /// </summary>
    private static (bool, bool) GetEditModeSecond(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Identical to SetEditModeFirst, so writes from any of these copies land on the same game's
    /// EditMode.
    /// </summary>
    private static void SetEditModeSecond(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    /// <summary>
    /// Path root for the second EditMode accessor set.
    /// </summary>
    private static object? EditModeSecondSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the second EditMode path.
    /// </summary>
    private static object? EditModeSecondGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Same lookup as GetToggleEditModeCommandFirst.
    /// </summary>
    private static (IRelayCommand?, bool) GetToggleEditModeCommandSecond(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.ToggleEditModeCommand, true) : default;

    /// <summary>
    /// Path root for the second toggle command set.
    /// </summary>
    private static object? ToggleEditModeCommandSecondSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the second toggle command path.
    /// </summary>
    private static object? ToggleEditModeCommandSecondGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Third copy of the EditMode read with the same (value, resolved) contract.
    /// </summary>
    private static (bool, bool) GetEditModeThird(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Drops the write when no game is active.
    /// </summary>
    private static void SetEditModeThird(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    /// <summary>
    /// Path root for the third EditMode set.
    /// </summary>
    private static object? EditModeThirdSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the third EditMode path.
    /// </summary>
    private static object? EditModeThirdGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    //Background
    private static (string?, bool) GetBackground(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.Background, true) : default;

    /// <summary>
    /// Background depends on the view model and then ActiveGame, in that order.
    /// </summary>
    private static object? BackgroundSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the Background path.
    /// </summary>
    private static object? BackgroundGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// FullMaximumHeight is a view model value, so it resolves even when no game is active; a null
    /// g yields (0, false).
    /// </summary>
    private static (double, bool) GetFullMaximumHeightFirst(LocalGameDetailsViewModel? g)
        => g is not null ? (g.FullMaximumHeight, true) : default;

    /// <summary>
    /// Single-step path for the first FullMaximumHeight read.
    /// </summary>
    private static object? FullMaximumHeightFirstSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Resolved only when a game is active, because the command belongs to the game, not the view
    /// model.
    /// </summary>
    private static (IAsyncRelayCommand?, bool) GetPickBackgroundCommand(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.PickBackgroundCommand, true) : default;

    /// <summary>
    /// Path root for the background picker command.
    /// </summary>
    private static object? PickBackgroundCommandSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the background picker path.
    /// </summary>
    private static object? PickBackgroundCommandGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Fourth copy of the EditMode read.
    /// </summary>
    private static (bool, bool) GetEditModeFourth(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Fourth copy of the EditMode write-through.
    /// </summary>
    private static void SetEditModeFourth(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    /// <summary>
    /// Path root for the fourth EditMode set.
    /// </summary>
    private static object? EditModeFourthSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the fourth EditMode path.
    /// </summary>
    private static object? EditModeFourthGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Same as GetFullMaximumHeightFirst and reads the same property.
    /// </summary>
    private static (double, bool) GetFullMaximumHeightSecond(LocalGameDetailsViewModel? g)
        => g is not null ? (g.FullMaximumHeight, true) : default;

    /// <summary>
    /// Single-step path for the second FullMaximumHeight read.
    /// </summary>
    private static object? FullMaximumHeightSecondSource(LocalGameDetailsViewModel? g) => g;

    //Icon
    private static (bool, bool) GetHasIconFirst(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.HasIcon, true) : default;

    /// <summary>
    /// Path root for the first HasIcon read.
    /// </summary>
    private static object? HasIconFirstSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the first HasIcon path.
    /// </summary>
    private static object? HasIconFirstGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Icon and HasIcon are read separately, so each has its own accessor set.
    /// </summary>
    private static (string?, bool) GetIcon(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.Icon, true) : default;

    private static object? IconSource(LocalGameDetailsViewModel? g) => g;

    private static object? IconGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Duplicate of GetHasIconFirst.
    /// </summary>
    private static (bool, bool) GetHasIconSecond(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.HasIcon, true) : default;

    private static object? HasIconSecondSource(LocalGameDetailsViewModel? g) => g;

    private static object? HasIconSecondGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Name comes from the active game; without one, (null, false) is returned.
    /// </summary>
    private static (string?, bool) GetName(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.Name, true) : default;

    private static object? NameSource(LocalGameDetailsViewModel? g) => g;

    private static object? NameGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Resolved only when a game is active.
    /// </summary>
    private static (IAsyncRelayCommand?, bool) GetPickIconCommand(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.PickIconCommand, true) : default;

    private static object? PickIconCommandSource(LocalGameDetailsViewModel? g) => g;

    private static object? PickIconCommandGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Fifth copy of the EditMode read.
    /// </summary>
    private static (bool, bool) GetEditModeFifth(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Fifth copy of the EditMode write-through.
    /// </summary>
    private static void SetEditModeFifth(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    private static object? EditModeFifthSource(LocalGameDetailsViewModel? g) => g;

    private static object? EditModeFifthGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    //Play
    private static (IAsyncRelayCommand?, bool) GetPlayCommand(LocalGameDetailsViewModel? g)
        => g is not null ? (g.PlayCommand, true) : default;

    /// <summary>
    /// PlayCommand is on the view model, so this path has one step.
    /// </summary>
    private static object? PlayCommandSource(LocalGameDetailsViewModel? g) => g;

    //Media
    private static (IAsyncRelayCommand<GameMedium>?, bool) GetSelectMediaCommand(LocalGameDetailsViewModel? g)
        => g is not null ? (g.SelectMediaCommand, true) : default;

    /// <summary>
    /// Single-step path: the media selection command lives on the view model, while the Media
    /// collection lives on the game.
    /// </summary>
    private static object? SelectMediaCommandSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Returns the active game's collection as a reference; it is null with flag false when no game
    /// is active.
    /// </summary>
    private static (ObservableCollection<GameMedium>?, bool) GetMedia(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.Media, true) : default;

    private static object? MediaSource(LocalGameDetailsViewModel? g) => g;

    private static object? MediaGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Sixth copy of the EditMode read.
    /// </summary>
    private static (bool, bool) GetEditModeSixth(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Sixth copy of the EditMode write-through.
    /// </summary>
    private static void SetEditModeSixth(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    private static object? EditModeSixthSource(LocalGameDetailsViewModel? g) => g;

    private static object? EditModeSixthGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Media editing is a game command, unlike SelectMediaCommand.
    /// </summary>
    private static (IAsyncRelayCommand?, bool) GetEditMediaCommand(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMediaCommand, true) : default;

    private static object? EditMediaCommandSource(LocalGameDetailsViewModel? g) => g;

    private static object? EditMediaCommandGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Seventh copy of the EditMode read.
    /// </summary>
    private static (bool, bool) GetEditModeSeventh(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditMode, true) : default;

    /// <summary>
    /// Seventh copy of the EditMode write-through.
    /// </summary>
    private static void SetEditModeSeventh(LocalGameDetailsViewModel? g, bool value)
    {
        if (g?.ActiveGame is { } game) game.EditMode = value;
    }

    private static object? EditModeSeventhSource(LocalGameDetailsViewModel? g) => g;

    private static object? EditModeSeventhGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    //Information
    private static (IAsyncRelayCommand<int>?, bool) GetSetFocusCommand(LocalGameDetailsViewModel? g)
        => g is not null ? (g.SetFocusCommand, true) : default;

    /// <summary>
    /// Path root for SetFocusCommand, whose parameter is an int.
    /// </summary>
    private static object? SetFocusCommandSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// InformationActive is read from the view model, so it does not depend on ActiveGame.
    /// </summary>
    private static (bool, bool) GetInformationActiveFirst(LocalGameDetailsViewModel? g)
        => g is not null ? (g.InformationActive, true) : default;

    private static object? InformationActiveFirstSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Same read as GetInformationActiveFirst.
    /// </summary>
    private static (bool, bool) GetInformationActiveSecond(LocalGameDetailsViewModel? g)
        => g is not null ? (g.InformationActive, true) : default;

    private static object? InformationActiveSecondSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Third identical InformationActive read.
    /// </summary>
    private static (bool, bool) GetInformationActiveThird(LocalGameDetailsViewModel? g)
        => g is not null ? (g.InformationActive, true) : default;

    private static object? InformationActiveThirdSource(LocalGameDetailsViewModel? g) => g;

    //Description
    private static (string?, bool) GetDescription(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.Description, true) : default;

    /// <summary>
    /// Path root for Description, which is read through ActiveGame.
    /// </summary>
    private static object? DescriptionSource(LocalGameDetailsViewModel? g) => g;

    /// <summary>
    /// Active game step of the Description path.
    /// </summary>
    private static object? DescriptionGame(LocalGameDetailsViewModel g) => g.ActiveGame;

    /// <summary>
    /// Resolved only when a game is active.
    /// </summary>
    private static (IAsyncRelayCommand?, bool) GetEditDescriptionCommand(LocalGameDetailsViewModel? g)
        => g?.ActiveGame is { } game ? (game.EditDescriptionCommand, true) : default;

    /// <summary>
    /// The only path object returned here is the view model; the active game step is not part of
    /// this set.
    /// </summary>
    private static object? EditDescriptionCommandSource(LocalGameDetailsViewModel? g) => g;
}
