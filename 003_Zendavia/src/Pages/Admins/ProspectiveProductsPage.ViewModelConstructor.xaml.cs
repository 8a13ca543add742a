/*
 * Wires the prospective-products page to its view model: both accept items enable on selection
 * state and run the accept-existing command, and the search box and games picker bind two-way.
 */
namespace Zendavia.Pages.Admins;

#region

using Controls.Layout;
using ViewModels.Admins;

#endregion

public partial class ProspectiveProductsPage : CoreContentPage
{
    public ProspectiveProductsPage(ProspectiveProductsViewModel productsViewModel) : base(productsViewModel)
    {
        // Must run first, because it creates the named elements used below.
        InitializeComponent();

        EntriesView.AddGlowToAll();

        AcceptItemProspectiveExisting.SetBinding(AcceptItem.IsEnabledProperty, Binding.Create(static (ProspectiveProductsViewModel a) => a.ProspectiveSelected));
        AcceptItemProspectiveExisting.SetBinding(AcceptItem.CommandProperty,   Binding.Create(static (ProspectiveProductsViewModel a) => a.AcceptExistingCommand));

        // Assigned once rather than bound, so a later replacement of the command is not picked up.
        AcceptItemProductExisting.Command = productsViewModel.AcceptExistingCommand;
        AcceptItemProductExisting.SetBinding(AcceptItem.IsEnabledProperty, Binding.Create(static (ProspectiveProductsViewModel a) => a.ProductSelected));

        // TwoWay, so typing updates SearchParameters.
        ProductSearchBox.SetBinding(EntryRedux.TextProperty,     Binding.Create(static (ProspectiveProductsViewModel a) => a.SearchParameters, BindingMode.TwoWay));
        GamesPicker.SetBinding(ZendaviaPicker.ItemSourcesProperty, Binding.Create(static (ProspectiveProductsViewModel a) => a.Games, BindingMode.TwoWay));
    }
}
