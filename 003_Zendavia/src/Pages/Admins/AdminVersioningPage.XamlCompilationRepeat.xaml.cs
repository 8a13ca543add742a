using Zendavia.Controls.Layout;

namespace Zendavia.Pages.Admins;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AdminVersioningPage : CoreContentPage
{
}
