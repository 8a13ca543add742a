using Zendavia.Controls.Layout;
using Zendavia.Models.Accounts.Profiles;
#if WINDOWS
using Microsoft.UI.Xaml.Input;
#endif

using Zendavia.ViewModels;

namespace Zendavia.Pages;

public partial class ProfilePage : CoreContentPage
{
    public ProfilePage(ProfileViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
