/*
 * Defines an empty marker interface plus one contract per controller command, each pairing an
 * ICommand with the parameter object meant to go with it. A type takes part in a command only by
 * implementing that command's contract, so a caller can test for that one interface and read its
 * command and parameter together. Because the contracts are independent, a type answers exactly
 * the set of commands it implements.
 */
using System.Windows.Input;

namespace LormeDor.Focus;

/// <summary>
/// Marks a type that answers controller focus commands; the contracts below name each command.
/// </summary>
public interface IFocusCommand;

// Directional focus commands
public interface IFocusMoveLeft : IFocusCommand { ICommand MoveLeftCommand { get; } object MoveLeftParameter { get; } }
/// <summary>
/// Members are get-only, so an implementer may return a different command or parameter on each
/// read.
/// </summary>
public interface IFocusMoveRight : IFocusCommand { ICommand MoveRightCommand { get; } object MoveRightParameter { get; } }
public interface IFocusMoveUp : IFocusCommand { ICommand MoveUpCommand { get; } object MoveUpParameter { get; } }
public interface IFocusMoveDown : IFocusCommand { ICommand MoveDownCommand { get; } object MoveDownParameter { get; } }

// Tab focus commands
public interface IFocusNextTab : IFocusCommand { ICommand NextTabCommand { get; } object NextTabParameter { get; } }
/// <summary>
/// The previous-tab contract abbreviates Prev in its member names, as the previous-page contract
/// does, so renaming must cover the interface and both members.
/// </summary>
public interface IFocusPrevTab : IFocusCommand { ICommand PrevTabCommand { get; } object PrevTabParameter { get; } }

// Paging commands
public interface IFocusNextPage : IFocusCommand { ICommand NextPageCommand { get; } object NextPageParameter { get; } }
/// <summary>
/// Paging is separate from directional moves, so a type can answer page commands without answering
/// single steps.
/// </summary>
public interface IFocusPrevPage : IFocusCommand { ICommand PrevPageCommand { get; } object PrevPageParameter { get; } }

// Scroll commands
public interface IFocusScrollUp : IFocusCommand { ICommand ScrollUpCommand { get; } object ScrollUpParameter { get; } }
/// <summary>
/// Implementing this contract alone leaves scroll-up unanswered, since neither scroll contract
/// inherits the other.
/// </summary>
public interface IFocusScrollDown : IFocusCommand { ICommand ScrollDownCommand { get; } object ScrollDownParameter { get; } }

// Options command
public interface IFocusOptions : IFocusCommand { ICommand OptionsCommand { get; } object OptionsParameter { get; } }

// Cancel command
public interface IFocusCancel : IFocusCommand { ICommand CancelCommand { get; } object CancelParameter { get; } }

// Menu command
public interface IFocusMenu : IFocusCommand { ICommand MenuCommand { get; } object MenuParameter { get; } }

// Search command
public interface IFocusSearch : IFocusCommand { ICommand SearchCommand { get; } object SearchParameter { get; } }

// View command
public interface IFocusView : IFocusCommand { ICommand ViewCommand { get; } object ViewParameter { get; } }
