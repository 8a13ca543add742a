// Stand-in for Tortuga.Anchors.Xaml.PropertyChangedEventArgs<T> (the package is not served here).
namespace Tortuga.Anchors.Xaml;

/// <summary>A property change that carries the value before and after it.</summary>
public class PropertyChangedEventArgs<T>(string? propertyName, T oldValue, T newValue)
	: System.ComponentModel.PropertyChangedEventArgs(propertyName)
{
	public T OldValue { get; } = oldValue;
	public T NewValue { get; } = newValue;
}
