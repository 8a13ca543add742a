using System.ComponentModel;

namespace Zendavia.Mvvm;

/// <summary>
/// Forwards a wrapped model's property changes as changes of the view model that wraps it: each
/// entry names a model property and the view model properties to raise when it changes. Dispose
/// to stop listening to the model.
/// </summary>
public sealed class ModelNotificationRelay : IDisposable
{
    private readonly INotifyPropertyChanged _source;
    private readonly Action<string> _raise;
    private readonly Dictionary<string, string[]> _map;
    private bool _disposed;

    public ModelNotificationRelay(
        INotifyPropertyChanged source,
        Action<string> raise,
        IEnumerable<(string SourceProperty, string[] Targets)> map)
    {
        _source = source;
        _raise = raise;
        _map = map.ToDictionary(entry => entry.SourceProperty, entry => entry.Targets);
        _source.PropertyChanged += OnSourcePropertyChanged;
    }

    private void OnSourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // A null or empty name means every property changed, so every mapped target is raised.
        if (string.IsNullOrEmpty(e.PropertyName))
        {
            foreach (var target in _map.Values.SelectMany(t => t).Distinct())
            {
                _raise(target);
            }
            return;
        }

        if (_map.TryGetValue(e.PropertyName, out var targets))
        {
            foreach (var target in targets)
            {
                _raise(target);
            }
        }
    }

    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;
        _source.PropertyChanged -= OnSourcePropertyChanged;
    }
}
