// Stands in for the dialogs the platform shows over a window and waits on (what WinUI's
// ContentDialog, the file and folder pickers and a tray icon's popup menu are on Windows): alerts,
// action sheets and prompts that MAUI pages ask for, file and folder picks, and menus. The one on
// top is printed instead of the page and takes the user's answer: tap a button, type into its entry,
// or back to dismiss it.
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Storage;

namespace Zendavia.Host;

/// <summary>One dialog: its text, an entry if it asks for one, its buttons, and what an answer does.</summary>
public sealed class HostDialog(string title, string? message, IReadOnlyList<string> buttons, Action<string?, string> answer)
{
	public string Title => title;
	public string? Message => message;
	public IReadOnlyList<string> Buttons => buttons;
	public string? InputName { get; init; }
	public string Input { get; set; } = "";

	/// <summary>Closes the dialog with a button (null when dismissed) and what its entry holds.</summary>
	public void Answer(string? button) => answer(button, Input);
}

public sealed class HostDialogs : IFilePicker, IFolderPicker
{
	readonly List<HostDialog> _open = [];

	/// <summary>The dialog in front, if any.</summary>
	public HostDialog? Top
	{
		get { lock (_open) return _open.LastOrDefault(); }
	}

	/// <summary>Shows a dialog; it stays until answered.</summary>
	public void Show(string title, string? message, IReadOnlyList<string> buttons, Action<string?, string> answer, string? inputName = null, string input = "")
	{
		HostDialog? dialog = null;
		dialog = new HostDialog(title, message, buttons, (button, text) =>
		{
			lock (_open) _open.Remove(dialog!);
			answer(button, text);
		}) { InputName = inputName, Input = input };
		lock (_open) _open.Add(dialog);
	}

	Task<T> Ask<T>(string title, string? message, IReadOnlyList<string> buttons, Func<string?, string, T> result, string? inputName = null, string input = "")
	{
		var answered = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
		Show(title, message, buttons, (button, text) => answered.TrySetResult(result(button, text)), inputName, input);
		return answered.Task;
	}

	// MAUI's Page.DisplayAlertAsync, DisplayActionSheetAsync and DisplayPromptAsync (the host hands
	// these to the window's alert manager).
	public Task<bool> AlertAsync(Page page, AlertArguments alert) =>
		Ask($"alert: {alert.Title}", alert.Message, alert.Accept is null ? [alert.Cancel] : [alert.Accept, alert.Cancel],
			(button, _) => button is not null && button == alert.Accept);

	public Task<string> ActionSheetAsync(Page page, ActionSheetArguments sheet) =>
		Ask($"choose: {sheet.Title}", null, [.. sheet.Buttons, .. new[] { sheet.Destruction, sheet.Cancel }.OfType<string>()],
			(button, _) => button ?? sheet.Cancel);

	public Task<string> PromptAsync(Page page, PromptArguments prompt) =>
		Ask($"prompt: {prompt.Title}", prompt.Message, [prompt.Accept, prompt.Cancel],
			(button, text) => button == prompt.Accept ? text : null!, prompt.Placeholder ?? "answer", prompt.InitialValue ?? "");

	// File and folder pickers: the path is typed into the dialog's entry. A picked file carries the
	// content type of its extension, as Windows gives it.
	public Task<FileResult?> PickAsync(PickOptions? options = null) =>
		Ask($"pick a file: {options?.PickerTitle}", null, ["Open", "Cancel"],
			(button, path) => button == "Open" && !string.IsNullOrWhiteSpace(path)
				? new FileResult(path.Trim(), ContentTypes.GetValueOrDefault(Path.GetExtension(path.Trim()), "application/octet-stream"))
				: null, "path");

	static readonly Dictionary<string, string> ContentTypes = new(StringComparer.OrdinalIgnoreCase)
	{
		[".png"] = "image/png", [".jpg"] = "image/jpeg", [".jpeg"] = "image/jpeg", [".gif"] = "image/gif", [".bmp"] = "image/bmp",
	};

	public async Task<IEnumerable<FileResult?>> PickMultipleAsync(PickOptions? options = null) =>
		await PickAsync(options) is { } file ? [file] : [];

	public Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default) =>
		PickAsync(Environment.CurrentDirectory, cancellationToken);

	public Task<FolderPickerResult> PickAsync(string initialPath, CancellationToken cancellationToken = default) =>
		Ask("pick a folder", null, ["Select folder", "Cancel"], (button, path) =>
			button == "Select folder" && Directory.Exists(path.Trim())
				? new FolderPickerResult(new Folder(Path.GetFullPath(path.Trim()), Path.GetFileName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(path.Trim())))), null)
				: new FolderPickerResult(null, new OperationCanceledException(button is null or "Cancel" ? "The pick was cancelled." : $"No folder at \"{path}\".")),
			"path", initialPath);
}
