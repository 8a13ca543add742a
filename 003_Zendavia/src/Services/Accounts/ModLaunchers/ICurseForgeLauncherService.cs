/*
 * Reports and refreshes whether the launcher is installed, and installs a mod from a url with an
 * optional page url.
 */
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.ModLaunchers;

public interface ICurseForgeLauncherService
{
    bool LauncherIsInstalled { get; }

    bool RefreshLauncherIsInstalled();
    ValueTask InstallMod(string installUrl, string modPageUrl = null);
}
