using System.Windows.Input;

namespace Zendavia.Mvvm;

/// <summary>
/// Wraps a command so that it runs at most once per interval: executions that arrive before the
/// interval since the last run has passed are dropped.
/// </summary>
public sealed class ThrottledCommand : ICommand
{
    private readonly ICommand _inner;
    private readonly TimeSpan _interval;
    private readonly TimeProvider _timeProvider;
    private long _lastRun = long.MinValue;

    public ThrottledCommand(ICommand inner, TimeSpan interval, TimeProvider? timeProvider = null)
    {
        _inner = inner;
        _interval = interval;
        _timeProvider = timeProvider ?? TimeProvider.System;
    }

    public event EventHandler? CanExecuteChanged
    {
        add => _inner.CanExecuteChanged += value;
        remove => _inner.CanExecuteChanged -= value;
    }

    public bool CanExecute(object? parameter) => _inner.CanExecute(parameter);

    public void Execute(object? parameter)
    {
        var now = _timeProvider.GetTimestamp();
        if (_lastRun != long.MinValue && _timeProvider.GetElapsedTime(_lastRun, now) < _interval)
        {
            return;
        }

        _lastRun = now;
        _inner.Execute(parameter);
    }
}
