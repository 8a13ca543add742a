// Stand-in for the namespace SimpleToolkit.Core (the package is not served here). Zendavia imports it
// but calls none of its members, so it holds no public type.
namespace SimpleToolkit.Core;

static class NamespaceAnchor;
