// Stand-in for the namespace Flowly.Pagination (the library is not served here). Zendavia imports it
// but calls none of its members, so it holds no public type.
namespace Flowly.Pagination;

static class NamespaceAnchor;
