using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Microsoft.Maui.Controls.Internals;
namespace Zendavia.Pages.GeForceNOW;

public partial class GeForceNOWLibraryPage : CoreContentPage
{
	private sealed partial class azr
	{
		/// <summary>
		/// Each card created from the template gets its own name scope, so element names stay
		/// separate between cards.
		/// </summary>
		internal object LoadDataTemplate()
		{
			GeForceNowCardLite obj = new GeForceNowCardLite();
			NameScope nameScope = new NameScope();
			NameScope.SetNameScope(obj, nameScope);
			return obj;
		}
	}
}
