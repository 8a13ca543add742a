// Stands in for Microsoft.UI.Dispatching (Windows App SDK): the DispatcherQueue of a UI thread.
// Work is handed to MAUI's dispatcher of the creating thread when there is one, else to its
// SynchronizationContext, else to the thread pool.
using Microsoft.Maui.Dispatching;

namespace Microsoft.UI.Dispatching
{
	public delegate void DispatcherQueueHandler();

	public enum DispatcherQueuePriority { Normal = 0 }

	public sealed class DispatcherQueue
	{
		[ThreadStatic] private static DispatcherQueue _current;
		private readonly IDispatcher _dispatcher;
		private readonly SynchronizationContext _context;

		private DispatcherQueue()
		{
			_dispatcher = Dispatcher.GetForCurrentThread();
			_context = SynchronizationContext.Current;
		}

		public static DispatcherQueue GetForCurrentThread() => _current ??= new DispatcherQueue();

		public bool TryEnqueue(DispatcherQueueHandler callback) => TryEnqueue(DispatcherQueuePriority.Normal, callback);

		public bool TryEnqueue(DispatcherQueuePriority priority, DispatcherQueueHandler callback)
		{
			if (callback is null) return false;
			if (_dispatcher is not null) return _dispatcher.Dispatch(() => callback());
			if (_context is not null) { _context.Post(_ => callback(), null); return true; }
			return ThreadPool.QueueUserWorkItem(_ => callback());
		}
	}
}
