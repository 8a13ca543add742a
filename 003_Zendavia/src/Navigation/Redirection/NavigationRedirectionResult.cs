/*
 * Describes the outcome of a redirection check as an immutable value built by four factory
 * methods. Each factory sets Kind plus only the fields that kind uses, and every unset field keeps
 * its default.
 */
using Zendavia.Analytics;

namespace Zendavia.Navigation.Redirection;

/// <summary>
/// Provides navigation redirection result.
/// </summary>
public readonly record struct NavigationRedirectionResult
{
    public NavigationRedirectionKind Kind { get; init; }
    public string? RedirectPath { get; init; }
    public NavigationPageName? RedirectPageName { get; init; }
    public bool Animate { get; init; }
    public IReadOnlyDictionary<string, object?>? Args { get; init; }
    public bool AllowDuplicates { get; init; }
    public bool ForceNew { get; init; }
    public bool PopPage { get; init; }
    
    public Type? PopupType { get; init; }

    /// <summary>
    /// Path, page name and popup type stay null and every flag stays false.
    /// </summary>
    public static NavigationRedirectionResult Allow() => new()
    {
        Kind = NavigationRedirectionKind.Allow
    };

    public static NavigationRedirectionResult Cancel() => new()
    {
        Kind = NavigationRedirectionKind.Cancel
    };

    /// <summary>
    /// Optional flags default to false and args to null, so a caller giving only path, page and
    /// animate gets a plain redirect with no extras.
    /// </summary>
    public static NavigationRedirectionResult RedirectToPage(
        string path,
        NavigationPageName pageName,
        bool animate,
        IReadOnlyDictionary<string, object?>? args = null,
        bool allowDuplicates = false,
        bool forceNew = false,
        bool popPage = false
    ) => new()
    {
        Kind = NavigationRedirectionKind.RedirectToPage,
        RedirectPath = path,
        RedirectPageName = pageName,
        Animate = animate,
        Args = args,
        AllowDuplicates = allowDuplicates,
        ForceNew = forceNew,
        PopPage = popPage
    };
    
    /// <summary>
    /// Only this factory sets PopupType; the navigation fields keep their defaults.
    /// </summary>
    public static NavigationRedirectionResult ShowPopup(
        Type popupType
    ) => new()
    {
        Kind = NavigationRedirectionKind.ShowPopup,
        PopupType = popupType
    };
}
