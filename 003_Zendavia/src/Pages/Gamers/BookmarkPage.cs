#pragma warning disable IDE0005
#nullable enable
using CommunityToolkit.Maui.Extensions;

namespace Zendavia.Pages.Gamers
{
    public partial class BookmarkPage : Zendavia.Controls.Layout.CoreContentPage
    {
        readonly Zendavia.ViewModels.Gamers.BookmarkViewModel _viewModel;
        
        public BookmarkPage(Zendavia.ViewModels.Gamers.BookmarkViewModel viewModel)
          : base(viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
            _viewModel = viewModel;
        }
        
        protected override void OnNavigatedTo(Microsoft.Maui.Controls.NavigatedToEventArgs args)
        {
            // Returning from a popup keeps the current list, so a popup never triggers a reload.
            if (args.WasPreviousPageACommunityToolkitPopupPage()) return;
        
            // Reloads bookmarks on every other visit; not awaited, so navigation isn't blocked by
            // loading.
            _viewModel.RefreshAsync();
        }
    }
}
