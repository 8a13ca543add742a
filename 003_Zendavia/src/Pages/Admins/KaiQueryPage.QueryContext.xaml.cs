/*
 * Gives KaiQueryPage's nested private QueryContext class an empty, parameterless public
 * constructor.
 */
using System.Net.Http;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage
{
    private sealed partial class QueryContext
    {
        public QueryContext()
        {
        }
    }
}
