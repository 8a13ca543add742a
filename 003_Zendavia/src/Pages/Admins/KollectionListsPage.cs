using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Pages.Admins;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class KollectionListsPage : CoreContentPage
{
    /// <summary>
    /// Typed reference to the same view model passed to the base page.
    /// </summary>
    private readonly KollectionListsViewModel viewModel;
    public KollectionListsPage(KollectionListsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so the XAML-built elements exist when their bindings
        // resolve against the view model.
        BindingContext = viewModel;
        this.viewModel = viewModel;
        // The enabled lists are the ones the sort and toggle commands change; every list shows
        // read-only with its actions.
        BindableLayout.SetItemTemplate(EnabledListsLayout, CreateKollectionListTemplate());
        BindableLayout.SetItemTemplate(KollectionListsLayout, new DataTemplate(new KollectionListTemplate(this).LoadDataTemplate));
    }
}
