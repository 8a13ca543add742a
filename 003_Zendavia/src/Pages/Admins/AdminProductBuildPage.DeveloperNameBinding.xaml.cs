/*
 * Supplies a two-way binding from a control to a developer's name.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    /// <summary>
    /// Each access calls BindingBase.Create again; TwoWay sends control edits back to Name.
    /// </summary>
    private static BindingBase DeveloperNameBinding =>
        BindingBase.Create(static (Developer developer) => developer.Name, BindingMode.TwoWay);
}
