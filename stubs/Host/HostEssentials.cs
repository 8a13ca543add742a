// Stands in for the platform services that MAUI Essentials gets from Windows (preferences,
// secure storage, file system, device and app info, connectivity, launcher, browser, file and
// folder pickers, clipboard, display). On plain net10.0 MAUI has none of them; the host installs these.
using System.Reflection;
using System.Text.Json;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Host;

/// <summary>
/// Installs these services into MAUI through its non-public static setters, found by reflection.
/// They are file-backed preferences and secure storage, a file system rooted in the data directory,
/// fixed device, app and display info, a network the host can switch, a launcher and browser that
/// only print, an in-memory clipboard and desktop font sizes. It also routes MainThread checks and
/// calls to the host dispatcher.
/// </summary>
public static class HostEssentials
{
	/// <summary>Installs every service through the setter MAUI keeps for its platforms; returns the network.</summary>
	public static HostConnectivity Install(string dataDirectory, HostDispatcher dispatcher, TextWriter output, HostDialogs dialogs)
	{
		var network = new HostConnectivity();
		Directory.CreateDirectory(dataDirectory);
		Set(typeof(FileSystem), "SetCurrent", new HostFileSystem(dataDirectory));
		Set(typeof(Preferences), "SetDefault", new FilePreferences(Path.Combine(dataDirectory, "preferences.json")));
		Set(typeof(SecureStorage), "SetDefault", new FileSecureStorage(Path.Combine(dataDirectory, "secure.json")));
		Set(typeof(DeviceInfo), "SetCurrent", new DesktopDeviceInfo());
		Set(typeof(AppInfo), "SetCurrent", new HostAppInfo());
		Set(typeof(Connectivity), "SetCurrent", network);
		Set(typeof(Launcher), "SetDefault", new PrintingLauncher(output));
		Set(typeof(Browser), "SetDefault", new PrintingLauncher(output));
		Set(typeof(FilePicker), "SetDefault", dialogs);
		Set(typeof(FolderPicker), "SetDefault", dialogs);
		Set(typeof(Clipboard), "SetDefault", new MemoryClipboard());
		Set(typeof(DeviceDisplay), "SetCurrent", new HostDisplay());
		DependencyService.Register<IFontNamedSizeService, NamedFontSizes>();
		typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.NonPublic | BindingFlags.Static)!
			.Invoke(null, [(Func<bool>)(() => !dispatcher.IsDispatchRequired), (Action<Action>)(a => dispatcher.Dispatch(a))]);
		return network;
	}

	static void Set(Type type, string setter, object implementation) =>
		type.GetMethod(setter, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [implementation]);

	sealed class HostFileSystem(string root) : IFileSystem
	{
		public string CacheDirectory { get; } = Directory.CreateDirectory(Path.Combine(root, "cache")).FullName;
		public string AppDataDirectory { get; } = Directory.CreateDirectory(Path.Combine(root, "data")).FullName;

		public Task<Stream> OpenAppPackageFileAsync(string filename) =>
			Task.FromResult<Stream>(File.OpenRead(PackageFile(filename)));

		public Task<bool> AppPackageFileExistsAsync(string filename) =>
			Task.FromResult(File.Exists(PackageFile(filename)));

		/// <summary>The package file's path, found whatever its name's case, as Windows finds an app's package files.</summary>
		static string PackageFile(string filename)
		{
			var path = Path.Combine(AppContext.BaseDirectory, filename);
			return File.Exists(path) ? path : Directory.EnumerateFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories)
				.FirstOrDefault(file => file.Equals(path, StringComparison.OrdinalIgnoreCase)) ?? path;
		}
	}

	/// <summary>A JSON file of name/value pairs, one table per shared name.</summary>
	class JsonStore(string path)
	{
		protected readonly object Gate = new();
		protected Dictionary<string, string> Values = File.Exists(path)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? []
			: [];

		protected void Save() => File.WriteAllText(path, JsonSerializer.Serialize(Values));
	}

	sealed class FilePreferences(string path) : JsonStore(path), IPreferences
	{
		static string Key(string key, string? sharedName) => $"{sharedName}/{key}";

		public bool ContainsKey(string key, string? sharedName = null)
		{
			lock (Gate) return Values.ContainsKey(Key(key, sharedName));
		}

		public void Remove(string key, string? sharedName = null)
		{
			lock (Gate) { Values.Remove(Key(key, sharedName)); Save(); }
		}

		public void Clear(string? sharedName = null)
		{
			lock (Gate)
			{
				foreach (var key in Values.Keys.Where(k => k.StartsWith($"{sharedName}/", StringComparison.Ordinal)).ToList())
					Values.Remove(key);
				Save();
			}
		}

		public void Set<T>(string key, T value, string? sharedName = null)
		{
			lock (Gate) { Values[Key(key, sharedName)] = JsonSerializer.Serialize(value); Save(); }
		}

		public T Get<T>(string key, T defaultValue, string? sharedName = null)
		{
			lock (Gate)
				return Values.TryGetValue(Key(key, sharedName), out var json) ? JsonSerializer.Deserialize<T>(json)! : defaultValue;
		}
	}

	sealed class FileSecureStorage(string path) : JsonStore(path), ISecureStorage
	{
		public Task<string?> GetAsync(string key)
		{
			lock (Gate) return Task.FromResult(Values.TryGetValue(key, out var value) ? value : null);
		}

		public Task SetAsync(string key, string value)
		{
			lock (Gate) { Values[key] = value; Save(); }
			return Task.CompletedTask;
		}

		public bool Remove(string key)
		{
			lock (Gate) { var removed = Values.Remove(key); Save(); return removed; }
		}

		public void RemoveAll()
		{
			lock (Gate) { Values.Clear(); Save(); }
		}
	}

	/// <summary>Says desktop on the platform the app was written for.</summary>
	sealed class DesktopDeviceInfo : IDeviceInfo
	{
		public string Model => "Host";
		public string Manufacturer => "Zendavia";
		public string Name => Environment.MachineName;
		public string VersionString => Environment.OSVersion.VersionString;
		public Version Version => Environment.OSVersion.Version;
		public DevicePlatform Platform => DevicePlatform.WinUI;
		public DeviceIdiom Idiom => DeviceIdiom.Desktop;
		public DeviceType DeviceType => DeviceType.Physical;
	}

	sealed class HostAppInfo : IAppInfo
	{
		public string PackageName => "Zendavia";
		public string Name => "Zendavia";
		public string VersionString => Version.ToString();
		public Version Version => typeof(MauiProgram).Assembly.GetName().Version ?? new Version(1, 0);
		public string BuildString => Version.Build.ToString();
		/// <summary>
		/// Always dark here; on Windows the requested theme follows the system setting.
		/// </summary>
		public AppTheme RequestedTheme => AppTheme.Dark;
		public AppPackagingModel PackagingModel => AppPackagingModel.Unpackaged;
		public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
		/// <summary>
		/// Does nothing here; on Windows it opens the app's page in the system settings.
		/// </summary>
		public void ShowSettingsUI() { }
	}

	/// <summary>The network: on (Ethernet, internet) until the user turns it off.</summary>
	public sealed class HostConnectivity : IConnectivity
	{
		public IEnumerable<ConnectionProfile> ConnectionProfiles => NetworkAccess == NetworkAccess.Internet ? [ConnectionProfile.Ethernet] : [];
		public NetworkAccess NetworkAccess { get; private set; } = NetworkAccess.Internet;
		public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged;

		/// <summary>Turns the network on or off and tells the app's handlers, as the system does when a cable is pulled.</summary>
		public void Set(bool on)
		{
			NetworkAccess = on ? NetworkAccess.Internet : NetworkAccess.None;
			ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));
		}
	}

	/// <summary>Prints the address it is asked to open.</summary>
	sealed class PrintingLauncher(TextWriter output) : ILauncher, IBrowser
	{
		Task<bool> Open(string what)
		{
			output.WriteLine($"(open) {what}");
			return Task.FromResult(true);
		}

		/// <summary>
		/// Every address counts as openable, and none is opened: the launcher only prints it, where
		/// the platform launcher hands it to the system.
		/// </summary>
		public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
		public Task<bool> OpenAsync(Uri uri) => Open(uri.ToString());
		public Task<bool> OpenAsync(OpenFileRequest request) => Open(request.File?.FullPath ?? "");
		public Task<bool> TryOpenAsync(Uri uri) => Open(uri.ToString());
		public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) => Open(uri.ToString());
	}

	/// <summary>
	/// Holds text in this process only; unlike the platform clipboard, it never reads or writes the
	/// system clipboard.
	/// </summary>
	sealed class MemoryClipboard : IClipboard
	{
		string? _text;
		public bool HasText => _text is not null;
		public event EventHandler<EventArgs>? ClipboardContentChanged;
		public Task SetTextAsync(string? text)
		{
			_text = text;
			ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
			return Task.CompletedTask;
		}
		public Task<string?> GetTextAsync() => Task.FromResult(_text);
	}

	/// <summary>The sizes a desktop gives the named font sizes (FontSize="Large" and the like).</summary>
	sealed class NamedFontSizes : IFontNamedSizeService
	{
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
		{
			NamedSize.Micro or NamedSize.Caption => 12,
			NamedSize.Small => 14,
			NamedSize.Medium or NamedSize.Subtitle => 20,
			NamedSize.Large or NamedSize.Title => 24,
			NamedSize.Header => 46,
			_ => 14,
		};
	}

	sealed class HostDisplay : IDeviceDisplay
	{
		public bool KeepScreenOn { get; set; }
		public DisplayInfo MainDisplayInfo { get; } = new(1920, 1080, 1, DisplayOrientation.Landscape, DisplayRotation.Rotation0);
		/// <summary>
		/// Handlers are dropped, so this event never fires; on Windows it is raised when the
		/// display changes.
		/// </summary>
		public event EventHandler<DisplayInfoChangedEventArgs>? MainDisplayInfoChanged { add { } remove { } }
	}
}
