// ======================================================
// Zendavia HomePage
// ------------------------------------------------------

#region Namespaces
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.AmazonLuna;
#endregion

namespace Zendavia.Pages.AmazonLuna;

#region HomePage Class

public partial class HomePage : CoreContentPage
{
    #region Constructor
    /// <summary>
    /// The injected view model goes to the base page and is also used below as the binding source.
    /// </summary>
    public HomePage(HomeViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent has built the XAML-declared elements, so their bindings
        // resolve against this view model.
        BindingContext = viewModel;
    }
    
    #endregion
}
#endregion
