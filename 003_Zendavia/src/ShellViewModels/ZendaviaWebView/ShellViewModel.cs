/*
 * Web-view shell view model that exposes a target address and the signed-in account's role on top
 * of ShellViewModelBase. While it is registered, busy-toggle messages from the messenger drive the
 * base busy state. InitializeAsync reads the role from the user session after the base setup, and
 * SetUrl changes the address the view loads.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.InternalMessages;
using Zendavia.Models;
using Zendavia.Services;
using Zendavia.Services.Users;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.StateManagement;
using MapsterMapper;

namespace Zendavia.ShellViewModels.ZendaviaWebView;

public partial class ShellViewModel : ShellViewModelBase
{
    private readonly INotificationService _notificationService;
    private readonly ISearchService _searchService;
    private readonly IMapper _mapper;
    private readonly IUserSession _userSession;

    [ObservableProperty]
    public partial AccountRole ActiveRole { get; set; }
    [ObservableProperty]
    public partial string TargetUrl { get; set; } = string.Empty;

    public ShellViewModel
    (
        INotificationService notificationService,
        ISearchService searchService,
        IMapper mapper,
        IUserSession userSession,
        ShellInitializationContext ctx
    ) : base(ctx)
    {
        _notificationService = notificationService;
        _searchService = searchService;
        _mapper = mapper;
        _userSession = userSession;

        // The handler uses the recipient parameter rather than capturing this. Each
        // ShellViewModelShouldToggleBusyMessage carries a bool that is passed straight to
        // SetIsBusy.
        Deps.Messenger.Register<ShellViewModel, ShellViewModelShouldToggleBusyMessage>(this, (recipient, msg) =>
        {
            recipient.SetIsBusy(msg.Value);
        });
    }

    public override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        // The role is read once here, so a later change in the session shows up only if
        // InitializeAsync runs again.
        ActiveRole = _userSession.CurrentAccountRole;
    }

    public void SetUrl(string url)
    {
        TargetUrl = url;
    }
}
