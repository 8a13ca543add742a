using Zendavia.Services.Popups;

namespace Zendavia.Services;

/// <summary>
/// Checks access to Zendavia Plus features.
/// </summary>
public interface IZendaviaPlusGuard
{
    bool HasAccess { get; }

    /// <summary>
    /// Returns false when access is denied; host picks where any popup is shown.
    /// </summary>
    Task<bool>TryAccessAsync(PopupHost host = default);
}
