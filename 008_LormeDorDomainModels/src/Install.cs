using LormeDor.Domain.Models.Abstractions;

namespace LormeDor.Domain.Models;

/// <summary>
/// Represents a downloaded/installed game, app or package on the local machine.
/// </summary>
public class Install : TrackedEntityBase
{
	/// <summary>The catalog item ID of the game, app or package.</summary>
	public long ItemId { get; set; }

	/// <summary>The item type, e.g. "Game", "Application", "Package".</summary>
	public required string ItemType { get; set; }

	/// <summary>Absolute path to the root install directory (file system native separator).</summary>
	public required string InstallPath { get; set; }

	/// <summary>Path to the primary executable, relative to <see cref="InstallPath"/> (file system native separator).</summary>
	public required string ExecutablePath { get; set; }

	/// <summary>Absolute path to the desktop shortcut file, if one was created. Null when no shortcut exists.</summary>
	public string? ShortcutPath { get; set; }

	/// <summary>The semantic/numeric version string of the installed build, e.g. "1.0.0" or "42".</summary>
	public required string Version { get; set; }

	/// <summary>
	/// The build ID of the installed version.
	/// A value of <c>0</c> means no build ID was recorded.
	/// </summary>
	public long BuildId { get; set; }

	/// <summary>The on-disk size of the installation, in bytes.</summary>
	public long SizeInBytes { get; set; }

	/// <summary>Full path of the primary executable (<see cref="InstallPath"/> + <see cref="ExecutablePath"/>).</summary>
	public string FullPath => Path.Combine(InstallPath, ExecutablePath);
}
