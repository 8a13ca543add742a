using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using ValveKeyValue;

namespace Zendavia.Services.Accounts.Launchers.Battlestate;

/// <summary>Where the BSG launcher keeps its per-user files, on Windows.</summary>
/// <param name="SettingsFile">The launcher's own settings, as JSON.</param>
/// <param name="LogsFolder">Its logs.</param>
/// <param name="DefaultGamesFolders">The folders of a default install.</param>
public sealed record BsgFiles(
    string SettingsFile,
    string LogsFolder,
    IReadOnlyList<string> DefaultGamesFolders);
