namespace Zendavia.ViewModels.Library;

/// <summary>
/// Sent when the library filter popover closes; the library page drops a view model's
/// registration for it when the page is shown again.
/// </summary>
public sealed record FilterPopoverClosedMessage;
