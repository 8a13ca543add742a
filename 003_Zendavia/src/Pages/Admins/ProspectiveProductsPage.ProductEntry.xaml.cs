/*
 * Declares an empty ProductEntry type nested inside the page's private ProductGroup class.
 */
namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : Zendavia.Controls.Layout.CoreContentPage
{
    private sealed class ProductGroup
    {
        internal sealed class ProductEntry
        {
            /// <summary>
            /// Takes no arguments and runs no setup code.
            /// </summary>
            public ProductEntry()
            {
            }
        }
    }
}
