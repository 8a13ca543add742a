namespace Zendavia.Pages.Admins;

using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.ViewModels.Admins;

/// <summary>
/// Page where admins can manage kollection sets.
/// </summary>
public partial class AdminKollectionSetsPage : CoreContentPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AdminKollectionSetsPage"/> class.
    /// </summary>
    public AdminKollectionSetsPage(AdminKollectionSetsViewModel viewModel) : base(viewModel)
    {
        this.InitializeComponent();

        // The XAML's compiled bindings and its Editing triggers resolve against this view model
        // type.
        this.BindingContext = viewModel;

        // Enabled sets are edited in place; the paged list offers the actions on each set.
        this.EnabledKollectionSetsCollection.ItemTemplate = new DataTemplate(() => new KollectionSetItemTemplate(this).LoadDataTemplate());
        this.KollectionSetsCollection.ItemTemplate = new DataTemplate(this.LoadDataTemplate);
    }
}
