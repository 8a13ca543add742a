/*
 * Immutable records for one library entry per product, and for a scan's entries plus a flag saying
 * whether it completed
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts.Launchers.Gog;

/// <summary>
/// InstallProgress is optional and stays null unless a caller passes a value
/// </summary>
public sealed record GogLibraryEntry(
	string ProductId,
	string Name,
	string Folder,
	InstallStatus InstallStatus,
	double? InstallProgress = null
);

public sealed record GogScan(
	IReadOnlyList<GogLibraryEntry> Entries,
	bool Complete
);
