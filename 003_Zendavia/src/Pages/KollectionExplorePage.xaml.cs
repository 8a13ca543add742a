/*
 * Builds this page from its XAML and binds it to the view model passed in, with nothing else.
 */
using Zendavia.ViewModels;
using Zendavia.Controls.Layout;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages;

public partial class KollectionExplorePage : CoreContentPage
{
    public KollectionExplorePage(KollectionExploreViewModel viewModel) : base(viewModel)
    {
        this.InitializeComponent();
        this.BindingContext = viewModel;
    }
}
