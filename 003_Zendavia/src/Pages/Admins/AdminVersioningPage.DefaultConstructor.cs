/*
 * Provides the page's parameterless constructor, which does nothing beyond building the page's
 * declared controls.
 */
using Zendavia.Controls.Layout;
using Zendavia.Controls.Notifications;
using Zendavia.Core.Actions.Admins;
using Zendavia.Settings.Admins;
using Zendavia.Services.Admins;
using LormeDor.Services.Management;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
    public AdminVersioningPage()
    {
        // This must run before any named element of the page is used, since it creates and assigns
        // them.
        InitializeComponent();
    }
}
