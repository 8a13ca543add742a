/*
 * Redirection outcomes: allow, redirect to a page, show a popup or cancel; Allow is the zero
 * value.
 */
namespace Zendavia.Navigation.Redirection;

public enum NavigationRedirectionKind
{
    Allow,
    RedirectToPage,
    ShowPopup,
    Cancel
}
