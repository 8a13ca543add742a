// Stands in for the WinRT Windows.Foundation types (Point, Size, Rect, async operations, typed
// events) and the System.WindowsRuntimeSystemExtensions helpers (AsTask, await) of the Windows SDK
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
		public static Size Empty => new(double.NegativeInfinity, double.NegativeInfinity);
		public bool IsEmpty => Width < 0;
		public override string ToString() => $"{Width},{Height}";
	}

	public struct Rect
	{
		public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public Rect(Point point, Size size) : this(point.X, point.Y, size.Width, size.Height) { }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double Left => X;
		public double Top => Y;
		public double Right => X + Width;
		public double Bottom => Y + Height;
		public bool IsEmpty => Width <= 0 || Height <= 0;
		public static Rect Empty => new(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);
		public bool Contains(Point point) => point.X >= X && point.X <= Right && point.Y >= Y && point.Y <= Bottom;
		public override string ToString() => $"{X},{Y},{Width},{Height}";
	}

	public enum AsyncStatus { Started = 0, Completed = 1, Canceled = 2, Error = 3 }

	public interface IAsyncInfo
	{
		AsyncStatus Status { get; }
		void Cancel();
	}

	public interface IAsyncAction : IAsyncInfo
	{
		Task AsTask();
	}

	public interface IAsyncOperation<TResult> : IAsyncInfo
	{
		Task<TResult> AsTask();
		TResult GetResults();
	}

	/// <summary>Task-backed async action/operation.</summary>
	public sealed class TaskAsyncAction : IAsyncAction
	{
		private readonly Task _task;
		public TaskAsyncAction(Task task) { _task = task; }
		public AsyncStatus Status => _task.IsCompletedSuccessfully ? AsyncStatus.Completed : _task.IsCanceled ? AsyncStatus.Canceled : _task.IsFaulted ? AsyncStatus.Error : AsyncStatus.Started;
		public void Cancel() { }
		public Task AsTask() => _task;
	}

	public sealed class TaskAsyncOperation<TResult> : IAsyncOperation<TResult>
	{
		private readonly Task<TResult> _task;
		public TaskAsyncOperation(Task<TResult> task) { _task = task; }
		public AsyncStatus Status => _task.IsCompletedSuccessfully ? AsyncStatus.Completed : _task.IsCanceled ? AsyncStatus.Canceled : _task.IsFaulted ? AsyncStatus.Error : AsyncStatus.Started;
		public void Cancel() { }
		public Task<TResult> AsTask() => _task;
		public TResult GetResults() => _task.GetAwaiter().GetResult();
		public static implicit operator TaskAsyncOperation<TResult>(TResult value) => new(Task.FromResult(value));
	}
}

namespace System
{
	using global::Windows.Foundation;

	/// <summary>Stands in for System.WindowsRuntimeSystemExtensions: AsTask and await on WinRT async types.</summary>
	public static class WindowsRuntimeSystemExtensions
	{
		public static Task AsTask(this IAsyncAction source) => source.AsTask();
		public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source) => source.AsTask();
		public static TaskAwaiter GetAwaiter(this IAsyncAction source) => source.AsTask().GetAwaiter();
		public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source) => source.AsTask().GetAwaiter();
	}
}
