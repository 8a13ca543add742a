namespace Zendavia.Services.Abstractions;

/// <summary>
/// Which cached library a change makes stale.
/// </summary>
public enum LibraryCacheScope
{
    Library,
    GiftedLibrary
}

/// <summary>
/// Drops cached library data after a change on the server, so the next load reads it afresh.
/// </summary>
public interface ILibraryCacheService
{
    /// <summary>
    /// Returns at once; the removal runs in the background.
    /// </summary>
    void Invalidate(LibraryCacheScope scope);
}
