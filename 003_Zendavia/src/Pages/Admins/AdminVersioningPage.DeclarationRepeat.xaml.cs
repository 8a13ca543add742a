using Zendavia.Controls.Layout;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
}
