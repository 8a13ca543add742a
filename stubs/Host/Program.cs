// Stands in for the platform that starts a MAUI app (what WinUI does on Windows): a console
// program that runs the app, prints the window in front as text whenever it changes, and reads
// commands from standard input (HostPlatform.Commands).
using Zendavia.Host;

// Started by Velopack's UpdateManager as the updater that stands beside the app.
if (HostUpdater.IsCalled(args))
{
	HostUpdater.Apply(args);
	return;
}

var dataDirectory = Environment.GetEnvironmentVariable("ZENDAVIA_HOST_DATA")
	?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zendavia.Host");
var host = HostPlatform.Start(dataDirectory, Console.Out);
host.Ended += () =>
{
	Console.WriteLine("(the app has ended)");
	Environment.Exit(0);
};

var shown = "";
var gate = new object();
void ShowIfChanged(bool always = false)
{
	var text = host.Render();
	if (always || text != shown)
		Console.Write(shown = text);
}

// The page changes on its own too (start-up, answers from the server): look twice a second.
using var watch = new Timer(_ =>
{
	lock (gate)
	{
		try { ShowIfChanged(); }
		catch (Exception ex) { Console.WriteLine($"! {ex.GetBaseException().Message}"); }
	}
}, null, 0, 500);
Console.WriteLine(HostPlatform.Commands);
while (Console.In.ReadLine() is { } line)
{
	line = line.Trim();
	if (line == "quit")
		break;
	lock (gate)
	{
		if (line == "show")
			ShowIfChanged(always: true);
		else if (line.Length > 0)
			Console.WriteLine($"> {host.Execute(line)}");
	}
}
