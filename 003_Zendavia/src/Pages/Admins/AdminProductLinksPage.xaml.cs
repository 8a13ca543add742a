namespace Zendavia.Pages.Admins;

using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

/// <summary>
/// Represents a page for managing product links and their metadata of administration.
/// </summary>
/// <remarks>
/// Use this page to search for a game, view or select its associated product link,
/// and modify the metadata as needed.
/// The page provides tools for updating product information and ensuring accurate linkage between games
/// and their external references.
/// </remarks>
public partial class AdminProductLinksPage : CoreContentPage
{
    #region Constructors and Destructor

    /// <inheritdoc/>
    public AdminProductLinksPage(AdminProductLinksViewModel viewModel) : base(viewModel)
    {
        this.InitializeComponent();
        // The row Edit and Delete buttons find their commands through the page's BindingContext,
        // so it must be this view model. It is set after InitializeComponent creates the bound
        // elements.
        this.BindingContext = viewModel;
    }

    #endregion
}
