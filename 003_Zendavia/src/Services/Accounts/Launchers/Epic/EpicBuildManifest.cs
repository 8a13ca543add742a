using System.Collections.Generic;
using System.Linq;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>The files of an Epic build manifest.</summary>
public sealed record EpicBuildManifest(IReadOnlyDictionary<string, EpicBuildFile> Files)
{
    /// <summary>
    /// Sum of file sizes.
    /// </summary>
    public long BuildSize => Files.Values.Sum(file => file.Size);

    /// <summary>Bytes of this build's files whose exact bytes are missing from <paramref name="installed"/>.</summary>
    public long BytesToWrite(EpicBuildManifest installed) => Files
        .Where(file => !installed.Files.TryGetValue(file.Key, out var existing) || existing.Sha1 != file.Value.Sha1)
        .Sum(file => file.Value.Size);
}
