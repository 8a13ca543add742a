// Stand-in for the namespace CommunityToolkit.Maui.Core.Platform (the package is not served here). Zendavia
// imports it but calls none of its members, so it holds no public type.
namespace CommunityToolkit.Maui.Core.Platform;

static class NamespaceAnchor;
