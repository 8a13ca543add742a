/*
 * Gives the nested QueryContext class a public constructor that takes no arguments and does
 * nothing.
 */
using Zendavia.Controls.Layout;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage {
    private sealed partial class QueryContext {
        public QueryContext() {
        }
    }
}
