/*
 * Binds the friends page to the first FriendsViewModel registered in the app's services.
 */
using Zendavia.ViewModels;

namespace Zendavia.Pages;
#pragma warning disable CS8618


public partial class FriendsPage
{
    public FriendsPage()
    {
        // Null when App.Current is null; First throws if none is registered.
        BindingContext =
            App.Current?.Services.GetServices<FriendsViewModel>().First();
        InitializeComponent();
    }
}
