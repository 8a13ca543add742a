#if !ANDROID
using Zendavia.Services;
using Zendavia.ShellViewModels.Friends;
using Zendavia.Shells.Abstractions;
using WinRT;

namespace Zendavia.Shells.Friends
{
    [WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
    public partial class FriendsAppShell : AppShellBase
    {
        public FriendsShellViewModel ViewModel => (FriendsShellViewModel)base.ViewModel;

        public FriendsAppShell(FriendsShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
        {
            InitializeComponent();
            base.BindingContext = ViewModel;
        }
    }
}
#endif
