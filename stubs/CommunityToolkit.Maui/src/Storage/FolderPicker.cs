// Stand-in for CommunityToolkit.Maui.Storage's FolderPicker (the package is not served here).
namespace CommunityToolkit.Maui.Storage;

/// <summary>A folder the user picked.</summary>
public record Folder(string Path, string Name);

/// <summary>The outcome of a pick: the folder, or the exception that stopped it.</summary>
public record FolderPickerResult(Folder? Folder, Exception? Exception);

/// <summary>Asks the user for a folder.</summary>
public interface IFolderPicker
{
	Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default);

	Task<FolderPickerResult> PickAsync(string initialPath, CancellationToken cancellationToken = default);
}

/// <summary>
/// The folder dialog belongs to the platform: the host that runs the app sets the picker that asks
/// its user (stubs/Host reads a path from its input). Without one a pick ends as a cancelled one (no
/// folder, with the reason as its exception), as when the user closes the dialog.
/// </summary>
public static class FolderPicker
{
	public static IFolderPicker Default { get; private set; } = new HeadlessFolderPicker();

	internal static void SetDefault(IFolderPicker? implementation) => Default = implementation ?? new HeadlessFolderPicker();

	public static Task<FolderPickerResult> PickAsync(string initialPath, CancellationToken cancellationToken = default)
		=> Default.PickAsync(initialPath, cancellationToken);

	sealed class HeadlessFolderPicker : IFolderPicker
	{
		public Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default)
			=> PickAsync(Environment.CurrentDirectory, cancellationToken);

		public Task<FolderPickerResult> PickAsync(string initialPath, CancellationToken cancellationToken = default)
		{
			cancellationToken.ThrowIfCancellationRequested();
			return Task.FromResult(new FolderPickerResult(null, new OperationCanceledException("No folder dialog in this host; the pick was cancelled.")));
		}
	}
}
