/*
 * Builds the page's XAML controls, then creates a single view model shared by a field and the
 * binding context.
 */
using Zendavia.Controls.Layout;
using Zendavia.Core.Abstractions;
using Zendavia.Core.Logging;
using Zendavia.Extensions;
using Zendavia.Maui.Rendering;
using Zendavia.Models.Search;
using Zendavia.Resources.Lexicon;
using Zendavia.ViewModels.Search;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    public ProspectiveProductsPage ()
    {
        InitializeComponent();
        // The same new instance is stored in the field and set as the binding context, so both
        // refer to one object.
        this.BindingContext = this._viewModel = new ();
    }
}
