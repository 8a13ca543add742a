/*
 * Contract for page navigation in which every call takes a long identifier first, choosing the
 * target the call acts on. Calls can go back, go to a page with arguments, pop to the root, or
 * open the transfer page. Flags control animation, duplicate pages, forced new instances and
 * popping.
 */
using Zendavia.Analytics;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.StateManagement;

public interface INavigationService
{
	Task GoBackAsync(long identifier, string pages = "..");
	Task GoToPageAsync(long identifier, string path, NavigationPageName pageName, bool animate, Dictionary<string, object> args, bool allowDuplicates = false, bool forceNew = false, bool popPage = false);
	Task PopToRootAsync(long identifier);
	Task GoToTransferPageAsync(long identifier);
}
