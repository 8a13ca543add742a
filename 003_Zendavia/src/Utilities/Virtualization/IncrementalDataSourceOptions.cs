#nullable enable

using Microsoft.Extensions.Logging;
using Zendavia.Utilities.Observables;

namespace Zendavia.Utilities.Virtualization
{
	/// <param name="Dispatcher">The dispatcher used for queuing tasks on the UI thread from this factory.</param>
	/// <param name="PageSize">The maximum number of items to load per page.</param>
	/// <param name="ActiveRequestLimit">The maximum number of simultaneous paging requests that will be submitted.</param>
	/// <param name="ItemsList">The <see cref="ObservableKeyedList{T}"/> where retrieved items shall be placed.</param>
	/// <param name="Logger">The <see cref="ILogger"/> that will be used for logging.</param>
	/// <param name="PlaceholderFactory">A factory for creating placeholder items.</param>
	public readonly record struct IncrementalDataSourceOptions<T>(
		Microsoft.Maui.Dispatching.IDispatcher Dispatcher,
		int PageSize = 20,
		int ActiveRequestLimit = 1,
		IObservableKeyedList<T>? ItemsList = null,
		ILogger<IncrementalDataSource<T>>? Logger = null,
		System.Func<int, T>? PlaceholderFactory = null);
}
