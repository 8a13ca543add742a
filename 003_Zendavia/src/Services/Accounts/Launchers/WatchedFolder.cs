namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// A directory a launcher writes its library to.
/// </summary>
/// <remarks>
/// <para>
/// <b>Path</b> is the directory the watcher is attached to.
/// </para>
/// <para>
/// <b>Filters</b> limits the events to the files that can change the library, so writes to other files do not
/// trigger a scan.
/// </para>
/// <para>
/// <b>IncludeSubdirectories</b> also watches the directories below <b>Path</b>. A watcher over a single, fixed
/// file leaves this off.
/// </para>
/// </remarks>
public sealed record WatchedFolder(string Path, IReadOnlyList<string> Filters, bool IncludeSubdirectories = false);
