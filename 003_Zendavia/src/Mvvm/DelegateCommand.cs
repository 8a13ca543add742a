/*
 * Wraps delegates as an ICommand. The parameterless overload adapts to the parameter-taking form
 * by ignoring the argument. Bound controls re-query CanExecute only when the owner calls
 * RaiseCanExecuteChanged.
 */
using System.Windows.Input;

namespace Zendavia.Mvvm;

/// <summary>
/// Command that runs a delegate; CanExecute asks the optional predicate, true without one.
/// </summary>
public class DelegateCommand : ICommand
{
    private readonly Action<object?> _execute;
    private readonly Func<object?, bool>? _canExecute;

    public DelegateCommand(Action<object?> execute, Func<object?, bool>? canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    /// <summary>
    /// A null predicate stays null rather than being wrapped, so CanExecute still falls back to
    /// true.
    /// </summary>
    public DelegateCommand(Action execute, Func<bool>? canExecute = null)
        : this(_ => execute(), canExecute is null ? null : _ => canExecute())
    {
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object? parameter) => _canExecute?.Invoke(parameter) ?? true;

    public void Execute(object? parameter) => _execute(parameter);

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
}
