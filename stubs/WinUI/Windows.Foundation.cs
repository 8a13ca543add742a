// Stands in for the WinRT Windows.Foundation types (Point, Size, Rect, async operations, typed
// events) and the System.WindowsRuntimeSystemExtensions helpers (await) of the Windows SDK
// projection: plain values, and async operations backed by a Task.
using System.Runtime.CompilerServices;

namespace Windows.Foundation
{
	public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

	public struct Point
	{
		public Point(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
		public override string ToString() => $"{X},{Y}";
	}

	public struct Size
	{
		public Size(double width, double height) { Width = width; Height = height; }
		public double Width { get; set; }
		public double Height { get; set; }
		public override string ToString() => $"{Width},{Height}";
	}

	public struct Rect
	{
		public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public override string ToString() => $"{X},{Y},{Width},{Height}";
	}

	public interface IAsyncInfo { }

	public interface IAsyncAction : IAsyncInfo
	{
		Task AsTask();
	}

	public interface IAsyncOperation<TResult> : IAsyncInfo
	{
		Task<TResult> AsTask();
	}

	/// <summary>Task-backed async action/operation.</summary>
	public sealed class TaskAsyncAction : IAsyncAction
	{
		private readonly Task _task;
		public TaskAsyncAction(Task task) { _task = task; }
		public Task AsTask() => _task;
	}

	public sealed class TaskAsyncOperation<TResult> : IAsyncOperation<TResult>
	{
		private readonly Task<TResult> _task;
		public TaskAsyncOperation(Task<TResult> task) { _task = task; }
		public Task<TResult> AsTask() => _task;
	}
}

namespace System
{
	using global::Windows.Foundation;

	/// <summary>Stands in for System.WindowsRuntimeSystemExtensions: await on WinRT async types.</summary>
	public static class WindowsRuntimeSystemExtensions
	{
		public static TaskAwaiter GetAwaiter(this IAsyncAction source) => source.AsTask().GetAwaiter();
		public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source) => source.AsTask().GetAwaiter();
	}
}
