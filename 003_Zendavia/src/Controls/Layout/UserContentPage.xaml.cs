/*
 * Loads the page layout, then makes its mobile sidebar command open the shared popup menu.
 */
namespace Zendavia.Controls.Layout;

public partial class UserContentPage
{
    public UserContentPage()
    {
        InitializeComponent();
        MobileSideBarRequested = new Command(static () => PopupShell.Instance.ShowMenuDraw());
    }
}
