/*
 * Holds one navigation attempt's target and options as an immutable value that is passed to
 * redirection rules.
 */
using Zendavia.Analytics;

namespace Zendavia.Navigation.Redirection;

public readonly record struct NavigationRedirectionRequest(
    long Identifier,
    string Path,
    NavigationPageName PageName,
    bool Animate,
    IReadOnlyDictionary<string, object?>? Args,
    bool AllowDuplicates,
    bool ForceNew,
    bool PopPage
);
