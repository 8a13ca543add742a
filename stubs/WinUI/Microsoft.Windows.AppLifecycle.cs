// Stands in for Microsoft.Windows.AppLifecycle (Windows App SDK): single-instance registration
// and activation. Here every process is its own main instance: the first key registered in the
// process is the current one, and Activated can be raised for a redirected activation.
using Windows.Foundation;

namespace Microsoft.Windows.AppLifecycle
{
	public enum ExtendedActivationKind { Launch = 0, File = 3, Protocol = 4, CommandLineLaunch = 1021 }

	public sealed class AppActivationArguments
	{
		public AppActivationArguments(ExtendedActivationKind kind, object data) { Kind = kind; Data = data; }
		public ExtendedActivationKind Kind { get; }
		public object Data { get; }
	}

	public sealed class AppInstance
	{
		private static readonly Dictionary<string, AppInstance> _registered = new();
		private static readonly AppInstance _current = new(string.Empty, isCurrent: true);

		private AppInstance(string key, bool isCurrent) { Key = key; IsCurrent = isCurrent; }

		public string Key { get; private set; }
		public bool IsCurrent { get; }
		public uint ProcessId { get; } = (uint)Environment.ProcessId;

		public event EventHandler<AppActivationArguments> Activated;

		public static AppInstance GetCurrent() => _current;

		public static AppInstance FindOrRegisterForKey(string key)
		{
			lock (_registered)
			{
				if (_registered.TryGetValue(key, out var found)) return found;
				_current.Key = key;
				_registered[key] = _current;
				return _current;
			}
		}

		public static IList<AppInstance> GetInstances() => _registered.Values.Distinct().ToList();

		public AppActivationArguments GetActivatedEventArgs()
			=> new(ExtendedActivationKind.Launch, string.Join(' ', Environment.GetCommandLineArgs().Skip(1)));

		/// <summary>Delivers the activation to this instance's Activated handlers.</summary>
		public IAsyncAction RedirectActivationToAsync(AppActivationArguments args)
		{
			Activated?.Invoke(this, args);
			return new TaskAsyncAction(Task.CompletedTask);
		}

		public void UnregisterKey()
		{
			lock (_registered) _registered.Remove(Key);
		}
	}
}
