// Stand-in for IWshRuntimeLibrary's WshShellClass / IWshShortcut (Windows Script Host COM interop; not
// available here). A Windows shell link (.lnk) is binary and only the Windows shell reads it; this
// stand-in writes the shortcut's target, working directory and description as a small text file at
// the shortcut path, so the file exists, can be read back and deleted like one.
namespace IWshRuntimeLibrary;

public interface IWshShortcut
{
	string TargetPath { get; set; }
	string? WorkingDirectory { get; set; }
	string? Description { get; set; }
	void Save();
}

public class WshShellClass
{
	/// <summary>Opens a shortcut at <paramref name="pathLink"/>, read from the file when one exists.</summary>
	public object CreateShortcut(string pathLink) => new WshShortcut(pathLink);

	sealed class WshShortcut : IWshShortcut
	{
		public WshShortcut(string fullName)
		{
			FullName = fullName;
			if (!File.Exists(fullName))
				return;
			foreach (var line in File.ReadAllLines(fullName))
			{
				var split = line.IndexOf('=');
				if (split < 0)
					continue;
				var value = line[(split + 1)..];
				switch (line[..split])
				{
					case nameof(TargetPath): TargetPath = value; break;
					case nameof(WorkingDirectory): WorkingDirectory = value; break;
					case nameof(Description): Description = value; break;
				}
			}
		}

		public string FullName { get; }
		public string TargetPath { get; set; } = "";
		public string? WorkingDirectory { get; set; }
		public string? Description { get; set; }

		public void Save()
			=> File.WriteAllLines(FullName,
			[
				$"{nameof(TargetPath)}={TargetPath}",
				$"{nameof(WorkingDirectory)}={WorkingDirectory}",
				$"{nameof(Description)}={Description}",
			]);
	}
}
