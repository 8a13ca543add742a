/*
 * Nested helper on the gamers home page that pairs any boolean with a constant true second item.
 */
using System;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage,
    IPageWithInformation
{
    private sealed partial class GamerHelpers
    {
        /// <summary>
        /// For example, false yields (false, true).
        /// </summary>
        private static ValueTuple<bool, bool> PairWithTrue(bool value)
        {
            return new ValueTuple<bool, bool>(value, true);
        }
    }
}
