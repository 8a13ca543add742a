// Stand-in for CommunityToolkit.Maui.Markup's Bind extension (the package is not served here).
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Markup;

public static class BindableObjectExtensions
{
	/// <summary>Binds <paramref name="targetProperty"/> to <paramref name="path"/> and returns the same object, for chaining.</summary>
	public static TBindable Bind<TBindable>(
		this TBindable bindable,
		BindableProperty targetProperty,
		string path = Binding.SelfPath,
		BindingMode mode = BindingMode.Default,
		object? source = null) where TBindable : BindableObject
	{
		bindable.SetBinding(targetProperty, new Binding(path, mode, source: source));
		return bindable;
	}
}
