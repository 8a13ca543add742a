using Zendavia.Lib;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : Zendavia.Controls.Layout.CoreContentPage
{
}
