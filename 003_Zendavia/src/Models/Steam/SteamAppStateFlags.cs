namespace Zendavia.Models.Steam;

/// <summary>
/// Install state bits; several can be set together, for example FullyInstalled | UpdateRequired = 4
/// | 2 = 6.
/// </summary>
[Flags]
public enum SteamAppStateFlags : uint
{
    None = 0,
    /// <summary>
    /// Values are single bits; bits 8 and 16 and bits 4096 to 32768 have no member here.
    /// </summary>
    Uninstalled = 1,
    UpdateRequired = 2,
    FullyInstalled = 4,   // 0x4
    /// <summary>
    /// Jumps from 4 to 32.
    /// </summary>
    FilesMissing = 32,   // 0x20
    AppRunning = 64,   // 0x40
    FilesCorrupt = 128,  // 0x80
    UpdateRunning = 256,  // 0x100
    UpdateNotQueued = 512,  // 0x200
    UpdateStarted = 1024, // 0x400
    Uninstalling = 2048, // 0x800
    /// <summary>
    /// Jumps from 2048 to 65536.
    /// </summary>
    Reconfiguring = 65536, // 0x10000
    Validating = 131072, // 0x20000
    AddingFiles = 262144, // 0x40000
    Preallocating = 524288, // 0x80000
    Downloading = 1048576, // 0x100000
    Staging = 2097152, // 0x200000
    Committing = 4194304  // 0x400000
}
