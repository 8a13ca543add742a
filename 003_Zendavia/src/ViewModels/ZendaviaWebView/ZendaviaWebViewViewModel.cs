/*
 * Holds the URL a web view shows and sets it only for a signed-in user who has an account role.
 * Subclasses choose the page by assigning PageUrl in their constructors, which run after this
 * field's initializer. LoadZendaviaWebpage then copies PageUrl into the observable Url.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Clients;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.Auth;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Kollections;
using Microsoft.Maui.Graphics;
using Refit;

namespace Zendavia.ViewModels.ZendaviaWebView;

public partial class ZendaviaWebViewViewModel : ViewModelBase
{
    private readonly IAuthService _authService;
    private readonly IUserSession _userSession;

    [ObservableProperty]
    private string url = "";

    protected string PageUrl = ZendaviaClient.BaseAddress;

    public ZendaviaWebViewViewModel(ViewModelDeps deps, IAuthService authService, IUserSession userSession) : base(deps)
    {
        _authService = authService;
        _userSession = userSession;
    }

    public async Task LoadZendaviaWebpage()
    {
        // When either check fails, Url keeps its previous value, which is empty at first.
        if (!_userSession.IsAuthenticated)
            return;

        if (_userSession.CurrentAccountRole is null)
            return;

        Url = PageUrl;
    }
}
