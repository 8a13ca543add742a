namespace Zendavia.Extensions;

/// <summary>
/// Extension methods for collections.
/// </summary>
public static class CollectionExtensions
{
	/// <summary>
	/// Returns the index of the first element in a list that equals the specified element.
	/// </summary>
	/// <typeparam name="T">The type of elements in the list.</typeparam>
	/// <param name="list">The IReadOnlyList to search.</param>
	/// <param name="element">The element to look for.</param>
	/// <returns>The index of the first equal element, or -1 if no element is equal.</returns>
	public static int IndexOf<T>(this IReadOnlyList<T> list, T element)
	{
		// This is a linear scan using object.Equals, so null elements compare equal to a null
		// element.
		var index = 0;
		foreach (var item in list)
		{
			if (Equals(item, element))
				return index;

			index++;
		}

		// The result is -1 when nothing matches, and also for an empty list.
		return -1;
	}
}
