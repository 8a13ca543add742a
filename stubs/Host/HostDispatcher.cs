// Stands in for the platform's UI thread and dispatcher (what WinUI's DispatcherQueue is on
// Windows): one thread runs every queued action in order, and awaits on it resume on it; what an
// action throws goes to the WinUI application's UnhandledException.
using System.Collections.Concurrent;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Dispatching;

namespace Zendavia.Host;

public sealed class HostDispatcher : IDispatcher, IDispatcherProvider
{
	readonly BlockingCollection<Action> _queue = new();
	readonly Thread _thread;
	readonly TextWriter _log;
	int _running;
	volatile bool _stopped;

	public HostDispatcher(TextWriter log)
	{
		_log = log;
		_thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
		_thread.Start();
	}

	/// <summary>True while nothing waits in the queue and no action runs.</summary>
	public bool IsIdle => _queue.Count == 0 && Volatile.Read(ref _running) == 0;

	public bool IsDispatchRequired => Thread.CurrentThread != _thread;

	public bool Dispatch(Action action)
	{
		_queue.Add(action);
		return true;
	}

	public bool DispatchDelayed(TimeSpan delay, Action action)
	{
		_ = Task.Delay(delay).ContinueWith(_ => Dispatch(action), TaskScheduler.Default);
		return true;
	}

	public IDispatcherTimer CreateTimer() => new Timer(this);

	public IDispatcher? GetForCurrentThread() => this;

	/// <summary>Runs nothing more, as a closed app's thread would: what the app still queues is dropped.</summary>
	public void Stop() => _stopped = true;

	/// <summary>Runs <paramref name="func"/> on the UI thread and waits for the task it returns.</summary>
	public T Run<T>(Func<Task<T>> func)
	{
		var done = new TaskCompletionSource<T>();
		Dispatch(async () =>
		{
			try { done.SetResult(await func()); }
			catch (Exception ex) { done.SetException(ex); }
		});
		return done.Task.GetAwaiter().GetResult();
	}

	public T Run<T>(Func<T> func) => Run(() => Task.FromResult(func()));

	void Loop()
	{
		SynchronizationContext.SetSynchronizationContext(new Context(this));
		foreach (var action in _queue.GetConsumingEnumerable())
		{
			if (_stopped)
				continue;
			Interlocked.Increment(ref _running);
			try { action(); }
			catch (Exception ex)
			{
				_log.WriteLine($"! {ex}");
				// As WinUI does with what the UI thread leaves unhandled: the app's handler decides.
				Microsoft.UI.Xaml.Application.Current?.RaiseUnhandledException(ex);
			}
			finally { Interlocked.Decrement(ref _running); }
		}
	}

	sealed class Context(HostDispatcher dispatcher) : SynchronizationContext
	{
		public override void Post(SendOrPostCallback d, object? state) => dispatcher.Dispatch(() => d(state));

		public override void Send(SendOrPostCallback d, object? state)
		{
			if (!dispatcher.IsDispatchRequired) d(state);
			else dispatcher.Run(() => { d(state); return 0; });
		}

		public override SynchronizationContext CreateCopy() => this;
	}

	sealed class Timer(HostDispatcher dispatcher) : IDispatcherTimer
	{
		System.Threading.Timer? _timer;

		public TimeSpan Interval { get; set; }
		public bool IsRepeating { get; set; } = true;
		public bool IsRunning => _timer is not null;
		public event EventHandler? Tick;

		public void Start()
		{
			Stop();
			_timer = new System.Threading.Timer(_ => dispatcher.Dispatch(OnTick), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
		}

		public void Stop()
		{
			_timer?.Dispose();
			_timer = null;
		}

		void OnTick()
		{
			if (!IsRepeating)
				Stop();
			Tick?.Invoke(this, EventArgs.Empty);
		}
	}
}

// Stands in for MAUI's Windows ticker, which fires on the UI thread once a rendered frame: it fires on
// the host's UI thread at the ticker's frame rate, so animations change the views where they live.
public sealed class HostTicker : Ticker
{
	readonly IDispatcherTimer _timer;

	public HostTicker(IDispatcher dispatcher)
	{
		_timer = dispatcher.CreateTimer();
		_timer.Tick += (_, _) =>
		{
			if (_timer.IsRunning)
				Fire?.Invoke();
		};
	}

	public override bool IsRunning => _timer.IsRunning;

	public override void Start()
	{
		_timer.Interval = TimeSpan.FromSeconds(1.0 / MaxFps);
		_timer.Start();
	}

	public override void Stop() => _timer.Stop();
}
