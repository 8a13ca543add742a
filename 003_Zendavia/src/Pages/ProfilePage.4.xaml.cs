using Zendavia.Controls.CustomControls.Forms;
using Zendavia.Controls.Layout;
using Zendavia.Core.Localization;
using Zendavia.Helpers;
using Zendavia.Models.Accounts.Profiles;
#if WINDOWS
using Microsoft.UI.Xaml.Input;
#endif

namespace Zendavia.Pages;

public partial class ProfilePage : CoreContentPage
{
    public ProfilePage()
    {
        InitializeComponent();
    }
}
