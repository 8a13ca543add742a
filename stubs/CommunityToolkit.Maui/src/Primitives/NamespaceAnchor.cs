// Stand-in for the namespace CommunityToolkit.Maui.Primitives (the package is not served here). Zendavia
// imports it but calls none of its members, so it holds no public type.
namespace CommunityToolkit.Maui.Primitives;

static class NamespaceAnchor;
