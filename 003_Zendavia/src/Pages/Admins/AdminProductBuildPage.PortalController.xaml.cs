using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.Models.Contexts;
using Zendavia.Pages.Controls.Admins;
using Zendavia.Portals.Admins.Products;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    #region Builder

    /// <summary>
    /// Handles the construction and initialization of the associated class instance.
    /// </summary>
    public AdminProductBuildPage(CrossServices context) : base(context) { }

    #endregion Builder

    #region Instances

    /// <summary>
    /// Assigns the current controller.
    /// </summary>
    public new AdminProductBuildPortal? Controller { get => (AdminProductBuildPortal?)base.Controller; set => base.Controller = value; }

    #endregion Instances
}
