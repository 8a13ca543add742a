using Zendavia.Controls.Layout;
using Zendavia.Services.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
    /// <summary>
    /// Page for administrator versioning tasks; layout comes from markup, behavior from the shared
    /// content-page base.
    /// </summary>
    public AdminVersioningPage()
    {
        // Must run first so controls declared in markup exist before anything touches them.
        InitializeComponent();
    }
}
