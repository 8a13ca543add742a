// Stand-in for CommunityToolkit.Maui.Core.Extensions' ToObservableCollection (the package is not served here).
using System.Collections.ObjectModel;

namespace CommunityToolkit.Maui.Core.Extensions;

public static class ObservableCollectionExtensions
{
	/// <summary>Copies the items into a new observable collection, in order.</summary>
	public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> collection)
		=> new(collection);
}
