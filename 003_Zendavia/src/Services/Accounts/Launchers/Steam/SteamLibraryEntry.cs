/*
 * Immutable record holding one library app's id, name, install status and flags, cover path, last
 * play time, playtime, size on disk and install progress.
 */
using Zendavia.Models.Steam;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts.Launchers.Steam;

public sealed record SteamLibraryEntry(
    uint                    AppId,
    string                  Name,
    InstallStatus           InstallStatus,
    SteamAppStateFlags?     StateFlags,
    string?                 CoverFilePath,
    DateTimeOffset?         LastPlayed,
    long?                   PlaytimeMinutes,
    long?                   SizeOnDisk,
    double?                 InstallProgress);
