// Stands in for Microsoft.Windows.AppLifecycle (Windows App SDK): single-instance registration
// and activation. The instances of one user meet in the app's data folder (FileSystem's
// AppDataDirectory, which the host keeps per user): the first process to register a key holds a
// lock file there and listens on a socket beside it; a later process finds the lock taken, gets
// that first instance back, and its redirected activation reaches the first one's Activated
// handlers through the socket. Without a data folder every process is its own main instance.
using System.Net.Sockets;
using System.Text;
using Windows.Foundation;

namespace Microsoft.Windows.AppLifecycle
{
	public enum ExtendedActivationKind { Launch = 0 }

	public sealed class AppActivationArguments
	{
		public AppActivationArguments(ExtendedActivationKind kind, object data) { Data = data; }
		public object Data { get; }
	}

	public sealed class AppInstance
	{
		private static readonly Dictionary<string, AppInstance> _registered = new();
		private static readonly AppInstance _current = new(isCurrent: true, endpoint: null);
		private readonly string _endpoint;
		private FileStream _lock;
		private Socket _listener;

		private AppInstance(bool isCurrent, string endpoint) { IsCurrent = isCurrent; _endpoint = endpoint; }

		public bool IsCurrent { get; }

		public event EventHandler<AppActivationArguments> Activated;

		public static AppInstance GetCurrent() => _current;

		/// <summary>The instance registered for the key: this process's when it is the first, else the one that holds it.</summary>
		public static AppInstance FindOrRegisterForKey(string key)
		{
			lock (_registered)
			{
				if (_registered.TryGetValue(key, out var found)) return found;
				var place = Place(key);
				if (place != null && !_current.TryHold(place + ".lock"))
					return _registered[key] = new AppInstance(isCurrent: false, endpoint: place + ".socket");
				_registered[key] = _current;
				if (place != null) _current.Listen(place + ".socket");
				return _current;
			}
		}

		public AppActivationArguments GetActivatedEventArgs()
			=> new(ExtendedActivationKind.Launch, string.Join(' ', Environment.GetCommandLineArgs().Skip(1)));

		/// <summary>Delivers the activation to this instance's Activated handlers, in its own process.</summary>
		public IAsyncAction RedirectActivationToAsync(AppActivationArguments args)
		{
			if (IsCurrent)
			{
				Activated?.Invoke(this, args);
				return new TaskAsyncAction(Task.CompletedTask);
			}
			return new TaskAsyncAction(Task.Run(async () =>
			{
				using var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
				await socket.ConnectAsync(new UnixDomainSocketEndPoint(_endpoint));
				await socket.SendAsync(Encoding.UTF8.GetBytes(args.Data?.ToString() ?? string.Empty), SocketFlags.None);
				socket.Shutdown(SocketShutdown.Send);
				// The main instance closes its end once its handlers have run.
				await socket.ReceiveAsync(new byte[1], SocketFlags.None);
			}));
		}

		private static string Place(string key)
		{
			try { return Path.Combine(Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory, "instance." + key); }
			catch (Exception) { return null; }
		}

		/// <summary>Takes the lock file (held while this process lives); false when another process holds it.</summary>
		private bool TryHold(string lockPath)
		{
			try
			{
				_lock = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>Takes each redirected activation from the socket and raises Activated with it.</summary>
		private void Listen(string endpoint)
		{
			File.Delete(endpoint);
			_listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
			_listener.Bind(new UnixDomainSocketEndPoint(endpoint));
			_listener.Listen();
			var listener = _listener;
			_ = Task.Run(async () =>
			{
				while (true)
				{
					using var client = await listener.AcceptAsync();
					using var data = new MemoryStream();
					var buffer = new byte[4096];
					for (int read; (read = await client.ReceiveAsync(buffer, SocketFlags.None)) > 0;)
						data.Write(buffer, 0, read);
					Activated?.Invoke(this, new AppActivationArguments(ExtendedActivationKind.Launch, Encoding.UTF8.GetString(data.ToArray())));
				}
			});
		}
	}
}
