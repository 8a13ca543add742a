using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using ValveKeyValue;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts.Launchers.Battlestate;

/// <summary>An installed — or being installed — BSG game, as the launcher sees it.</summary>
/// <param name="GameId">The game's id — <c>EscapeFromTarkov.live</c>.</param>
/// <param name="Name">The game's name, from its manifest — or <see langword="null"/>
/// when its settings could not be read.</param>
/// <param name="ExecutablePath">The game's launcher script.</param>
/// <param name="InstallStatus">Installed, not installed, or — while an update
/// set is being installed — installing.</param> 
/// <param name="InstallProgress">Set together with
/// <paramref name="InstallStatus"/> — the update set's progress as a fraction
/// of its size in bytes.</param>
public sealed record BsgLibraryEntry(
    string GameId,
    string? Name,
    string ExecutablePath,
    InstallStatus InstallStatus,
    double? InstallProgress);

/// <summary>Everything a scan found.</summary>
/// <param name="Entries">What is installed or being installed.</param>
/// <param name="UnreadableGameIds">Games whose settings could not be read, and
/// so went unnamed.</param>
/// <param name="GamesFolders">Every game folder that was searched — for the log.</param>
public sealed record BsgScan(
    IReadOnlyList<BsgLibraryEntry> Entries,
    IReadOnlyList<string> UnreadableGameIds,
    IReadOnlyList<string> GamesFolders);
