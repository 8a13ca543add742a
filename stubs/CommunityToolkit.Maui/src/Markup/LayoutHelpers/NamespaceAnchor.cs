// Stand-in for the namespace CommunityToolkit.Maui.Markup.LayoutHelpers (the package is not served here). Zendavia
// imports it but calls none of its members, so it holds no public type.
namespace CommunityToolkit.Maui.Markup.LayoutHelpers;

static class NamespaceAnchor;
