// Stands in for Velopack's updater (Update.exe beside an installed app, UpdateNix on Linux), the
// program an installer puts beside the app: this host started with Velopack's apply command waits
// for the app to end, records the applied package's version as the install's version (where the
// host reads it at its next start), and starts the host again with the app's restart arguments.
using System.Diagnostics;
using System.IO.Compression;
using System.Xml.Linq;

namespace Zendavia.Host;

public static class HostUpdater
{
	/// <summary>Whether the host was started as the updater (Velopack's "apply" command, after its options).</summary>
	public static bool IsCalled(string[] args) => args.SkipWhile(a => a.StartsWith('-')).FirstOrDefault() == "apply";

	/// <summary>The version the install at <paramref name="root"/> holds: the last one applied, else the one the installer left.</summary>
	public static string InstalledVersion(string root) =>
		File.Exists(VersionFile(root)) ? File.ReadAllText(VersionFile(root)).Trim() : "1.0.0";

	static string VersionFile(string root) => Path.Combine(root, "version");

	/// <summary>apply [--package FILE] [--waitPid PID] [--norestart] --root(Dir) DIR [-- RESTART ARGS]</summary>
	public static void Apply(string[] args)
	{
		var options = args.TakeWhile(a => a != "--").ToList();
		string? Option(params string[] names) => options.FindIndex(names.Contains) is var i and >= 0 && i + 1 < options.Count ? options[i + 1] : null;
		var root = Option("--root", "--rootDir") ?? throw new ArgumentException("The updater needs the install's root (--root).");
		if (Option("--waitPid") is { } pid)
			try { using var app = Process.GetProcessById(int.Parse(pid)); app.WaitForExit(); }
			catch (ArgumentException) { /* already ended */ }

		if (Option("--package") is { } package)
		{
			using var zip = ZipFile.OpenRead(package);
			using var manifest = zip.Entries.First(e => e.FullName.EndsWith(".nuspec")).Open();
			var version = XDocument.Load(manifest).Descendants().First(e => e.Name.LocalName == "version").Value;
			File.WriteAllText(VersionFile(root), version);
			Console.WriteLine($"(the updater applied {version})");
		}
		if (!options.Contains("--norestart"))
		{
			var restart = new ProcessStartInfo(Environment.ProcessPath!, args.SkipWhile(a => a != "--").Skip(1)) { Environment = { ["ZENDAVIA_HOST_DATA"] = root } };
			Process.Start(restart)!.Dispose();
		}
	}
}
