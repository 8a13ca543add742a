/*
 * Shell view model for account deletion. It keeps the injected notification, search and mapping
 * services and listens for busy-toggle messages from construction onward. Initialization is left
 * entirely to the base shell.
 */
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Services;
using Zendavia.Services.Users;
using MapsterMapper;
using System.Threading.Tasks;

namespace Zendavia.ShellViewModels.Account.Deletion;

public class ShellViewModel : ShellViewModelBase
{
    private readonly INotificationService _notificationService;
    private readonly ISearchService _searchService;
    private readonly IMapper _mapper;

    public ShellViewModel(
        INotificationService notificationService, ISearchService searchService, IMapper mapper, ShellInitializationContext ctx) : base(ctx)
    {
        _notificationService = notificationService;
        _searchService = searchService;
        _mapper = mapper;
        // The static handler captures nothing. The messenger passes this instance back as the
        // recipient, so the cast recovers it and msg.Value becomes the shell's busy state.
        Deps.Messenger.Register<ShellViewModelShouldToggleBusyMessage>(this, static (recipient, msg) => ((ShellViewModel)recipient).SetIsBusy(msg.Value));
    }

    public override async Task InitializeAsync()
    {
        await base.InitializeAsync();
    }
}
