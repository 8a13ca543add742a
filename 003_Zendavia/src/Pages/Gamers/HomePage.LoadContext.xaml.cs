/*
 * Adds to the partial HomePage a nullable background filter cache key field and two private nested
 * partial classes, LoadContext and bas, each with an empty public parameterless constructor.
 */
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Gamers;
using Zendavia.Resources;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    /// <summary>
    ///     The background filter cache key.
    /// </summary>
    private string? backgroundFilterCacheKey;

    private sealed partial class LoadContext
    {
        /// <summary>
        /// Takes no arguments and runs no code of its own, so creating a LoadContext needs no
        /// inputs.
        /// </summary>
        public LoadContext()
        {
        }
    }

    private sealed partial class bas
    {
        public bas()
        {
        }
    }
}
