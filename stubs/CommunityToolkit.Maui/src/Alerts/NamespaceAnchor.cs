// Stand-in for the namespace CommunityToolkit.Maui.Alerts (the package is not served here). Zendavia
// imports it but calls none of its members (no Toast or Snackbar), so it holds no public type.
namespace CommunityToolkit.Maui.Alerts;

static class NamespaceAnchor;
