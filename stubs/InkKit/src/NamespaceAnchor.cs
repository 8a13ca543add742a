// Stand-in for the namespace InkKit.Graphics.Geometries (the library is not served here). Zendavia
// imports it but calls none of its members, so it holds no public type.
namespace InkKit.Graphics.Geometries;

static class NamespaceAnchor;
