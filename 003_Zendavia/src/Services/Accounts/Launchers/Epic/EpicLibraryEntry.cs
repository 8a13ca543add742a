using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>
/// Epic library item with its observed install state.
/// </summary>
public sealed record EpicLibraryEntry(
    string CatalogId,
    string AppName,
    string Name,
    InstallStatus InstallStatus,
    double? InstallProgress);
