/*
 * Gives the nested build item a public parameterless constructor with an empty body.
 */
using Zendavia.Controls.Layout;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
	private sealed partial class ProductBuildScope
	{
		internal sealed partial class ProductBuildItem
		{
			public ProductBuildItem()
			{
			}
		}
	}
}
