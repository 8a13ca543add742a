using System.Net.Http;
using Zendavia.Core.DataBoxing.ContentGamers;
using Zendavia.Core.DataBoxing.ContentGamers.Relationships;
using Zendavia.Core.DataBoxing.ContentGamers.Results;
using Zendavia.Helpers;
using Zendavia.Services.Data;
using Zendavia.Services.Easter;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage
{
    private sealed partial class QueryContext
    {
        /// <summary>
        /// Declared parameterless constructor that sets no state, so every field keeps its type's
        /// default value.
        /// </summary>
        public QueryContext()
        {
        }
    }
}
