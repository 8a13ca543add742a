/*
 * Home page web view model that reuses the base loading checks but replaces the base address with
 * an empty page URL.
 */
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.Auth;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Kollections;

namespace Zendavia.ViewModels.ZendaviaWebView;

public partial class HomeViewModel : ZendaviaWebViewViewModel
{
    public HomeViewModel(ViewModelDeps deps, IAuthService authService, IUserSession userSession)
        : base(deps, authService, userSession)
    {
        PageUrl = "";
    }
}
